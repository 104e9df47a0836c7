// Starts the host from a save of the test's own and drives it as a player does.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	// A save past the tutorial with lives to spend, then the test's own values, and a new start of the host.
	public static void Start(params string[] save)
	{
		string path = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllLines(path, new[] { "prenewplayer=6", "preheartnumber=5" });
		File.AppendAllLines(path, save);
		Environment.SetEnvironmentVariable("PLAYERPREFS", path);
		Host.Start();
	}

	public static string Saved(string key) { return PlayerPrefs.GetString(key, null); }
}
