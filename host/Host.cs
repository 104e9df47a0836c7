// The start: does Unity's part. It registers the scenes and prefabs, loads level 0 and runs the commands
// read from standard input: frames N, click NAME, key NAME [N], touch X Y [N], show NAME, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static Dictionary<FieldInfo, object> firstValues;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (!Command(line)) break;
	}

	// A new start: the engine's clock and input anew, the save read again from its file, the game's static fields
	// back to their first values (as a new process has them), level 0 loaded.
	public static void Start()
	{
		Engine.Clear();
		Engine.quit = false;
		Engine.errors = 0;
		Time.timeScale = 1;
		Time.time = 0;
		Time.frameCount = 0;
		Input.touches = new Touch[0];
		Input.held.Clear();
		PlayerPrefs.Reload();
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(MainInfro).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
		}
		foreach (var first in firstValues) first.Key.SetValue(null, first.Value is Array ? ((Array)first.Value).Clone() : first.Value);
		Engine.scenes.Clear();
		Engine.scenes[0] = Menu.Build;
		for (int level = 1; level <= 4; level++) Engine.scenes[level] = Run.Build;
		Resources.prefabs.Clear();
		Engine.Build(Prefabs.Register);
		Engine.Load(0);
	}

	public static bool Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		int n;
		switch (w[0])
		{
			case "quit": return false;
			case "frames": Frames(int.Parse(w[1])); break;
			case "click": Click(w[1]); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w.Length > 2 ? int.Parse(w[2]) : 1); break;
			case "touch": Touch(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), w.Length > 3 && int.TryParse(w[3], out n) ? n : 1); break;
			case "show": Console.WriteLine(Show(w[1])); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Step();
	}

	// NGUI's UICamera: OnClick, after the Starts that are due, to an object active in the hierarchy and on the screen
	// around its UI root, whose collider, if it has one, is enabled.
	public static bool Click(string name)
	{
		Engine.RunStarts();
		GameObject go = GameObject.Find(name);
		bool ok = go != null && OnScreen(go) && (go.collider == null || go.collider.enabled);
		if (ok) Engine.Deliver(go, "OnClick", null, false);
		else Console.WriteLine("cannot click " + name);
		Frames(1);
		return ok;
	}

	static bool OnScreen(GameObject go)
	{
		Transform root = go.transform;
		while (root.parent != null) root = root.parent;
		Vector3 d = go.transform.position - root.position;
		return Mathf.Abs(d.x) <= Screen.width / 2 && Mathf.Abs(d.y) <= Screen.height / 2;
	}

	public static void Key(KeyCode key, int n)
	{
		Input.down.Add(key);
		for (int i = 0; i < n; i++)
		{
			Input.held.Add(key);
			Frames(1);
			Input.down.Clear();
		}
		Input.held.Remove(key);
		Input.up.Add(key);
		Frames(1);
		Input.up.Clear();
	}

	public static void Touch(float x, float y, int n)
	{
		for (int i = 0; i <= n; i++)
		{
			Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = i == 0 ? TouchPhase.Began : i == n ? TouchPhase.Ended : TouchPhase.Stationary } };
			Frames(1);
		}
		Input.touches = new Touch[0];
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(go => go && go.name == name && go.activeInHierarchy) ?? Engine.objects.FirstOrDefault(go => go && go.name == name);
	}

	public static string Show(string name)
	{
		GameObject go = Find(name);
		if (go == null) return "no " + name;
		Vector3 p = go.transform.position;
		string s = name + (go.activeInHierarchy ? " active" : " inactive") + " at " + p;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) s += " text \"" + label.text + "\" color " + label.color;
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) s += " sprite \"" + sprite.spriteName + "\" color " + sprite.color + " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
		return s;
	}
}
