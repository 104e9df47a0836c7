// Stand-in for Unity's engine services: Time, Input, Screen, Application, Resources, PlayerPrefs, Debug and the attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float frameStep = 1f / 60;
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode { Escape, Space, KeypadEnter, W, UpArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Keys and touches of the current frame; the host sets them before each Engine.Step.
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here, unlike Unity, where these report the size of the actual display.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int level) { Engine.pendingLevel = level; }

		public static AsyncOperation LoadLevelAsync(int level)
		{
			Engine.loading = new AsyncOperation { level = level };
			return Engine.loading;
		}

		public static void Quit() { Engine.quit = true; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// This finds only registered prefabs or .txt files in a Resources folder beside the
		/// program, unlike Unity, which loads any asset type built into its Resources folders.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject go;
			if (prefabs.TryGetValue(path, out go)) return go;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	// Saved values in a text file of key=value lines: PLAYERPREFS names it, else playerprefs.txt here.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		// The save is read from and written to the file that PLAYERPREFS named at the last Reload.
		public static void Reload()
		{
			path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
			values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
		}

		static string Get(string key)
		{
			if (values == null) Reload();
			string v;
			return values.TryGetValue(key, out v) ? v : null;
		}

		/// <summary>
		/// Every set rewrites the whole file at once, unlike Unity, which holds changes in memory
		/// until PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, string value)
		{
			if (values == null) Reload();
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(Get(key), out i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { float f; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		/// <summary>
		/// Unlike Unity, which writes to its own console, this prints to standard output and also
		/// counts each error in Engine.errors.
		/// </summary>
		public static void LogError(object message) { Engine.errors++; Console.WriteLine("error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu) { }
	}

	public class GUIStyle { }

	// The Android activity: prints each call and does nothing else; it never answers a purchase.
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string method, params object[] args) { Console.WriteLine("android: " + method + " " + string.Join(" ", args)); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string name) { }
		/// <summary>
		/// This gives a fresh, unconnected object whatever field is named, unlike Unity, which
		/// reads that static Java field.
		/// </summary>
		public T GetStatic<T>(string field) where T : AndroidJavaObject, new() { return new T(); }
	}
}
