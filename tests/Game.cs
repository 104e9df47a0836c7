// Starts the host from a save of the test's own and drives it as a player does.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	// A save past the tutorial with lives to spend, then the test's own values, and a new start of the host.
	public static void Start(params string[] save)
	{
		// A fresh file per start, so no case reads a save that another case wrote.
		string path = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllLines(path, new[] { "prenewplayer=6", "preheartnumber=5" });
		// The test's lines follow the defaults, so a case can replace them, as the lives-panel
		// case does with preheartnumber=0.
		File.AppendAllLines(path, save);
		// Set before Host.Start so that start reads this file; a later Host.Start on its own
		// reopens the same save.
		Environment.SetEnvironmentVariable("PLAYERPREFS", path);
		Host.Start();
	}

	public static string Saved(string key) { return PlayerPrefs.GetString(key, null); }

	// The save's line that stands for a daily reward already taken today.
	public static string Today { get { return "OldDay=" + DateTime.Now.DayOfYear; } }

	// A saved clock value (the scripts' whole seconds of DateTime ticks) the given seconds from now.
	public static string In(string key, int seconds) { return key + "=" + (int)(DateTime.Now.AddSeconds(seconds).Ticks / 10000000); }

	// The stand-in's Random from here on, as a given seed draws it. Each test class's constructor sets the default before every case, whatever ran before it:
	// under it every case takes its whole path (the level-9 run earns a star, each older builder lays coins, the wizard has no dart to spend at W).
	public static void Seed(int seed = 4) { typeof(UnityEngine.Random).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(seed)); }

	public static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

	public static UISprite Sprite(string name) { return Host.Find(name).GetComponent<UISprite>(); }

	// What the game prints from here on (the Android stand-in's calls among it).
	public static StringWriter Log() { var o = new StringWriter(); Console.SetOut(o); return o; }

	public static float X(string name) { return Host.Find(name).transform.localPosition.x; }

	// The monsters killed in this run, as CompletSc counts them.
	public static int Killed() { return GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz; }

	/// <summary>
	/// A name that finds nothing gives false here, where Text, Sprite and X would throw on the
	/// null.
	/// </summary>
	public static bool Shown(string name) { GameObject go = Host.Find(name); return go != null && go.activeInHierarchy; }

	// One step of a run: where the ground ends just ahead a jump, again from its top (the wizard held, gliding, as he falls), else an attack or two frames
	public static void Step(bool attack)
	{
		GameObject p = Host.Find("player");
		float x = p.transform.position.x + 0.6f, v = p.rigidbody.velocity.y;
		// The probe is covered when it lies within half a box's width of the box's world centre;
		// destroyed objects test false and are skipped.
		bool ground = Engine.objects.Any(o => o && o.name.StartsWith("G_") && o.collider is BoxCollider b && Math.Abs(o.transform.position.x + b.center.x - x) < b.size.x / 2);
		// Below 0.5 the hero is no longer rising fast, so a jump is not pressed on the way up.
		if (!ground && v < 0.5f && Player_Sc.Action != Player_Sc.AC_DEAD) Host.Key(KeyCode.Space, v < -0.5f && MainInfro.whatPlayer == "magic" ? 90 : 10);
		else if (attack) Host.Key(KeyCode.W, 1);
		else Host.Frames(2);
	}
}
