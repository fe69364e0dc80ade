using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the example runs it, with PlayerPrefs in a file of its own: command lines in, what
/// the player sees (and the game service prints) out. A script's exception fails the test.
/// </summary>
public sealed class Game : IDisposable
{
	// From the title to the main menu: the first tap skips the splash, the second starts the game.
	public static readonly string[] Menu = { "tap", "wait 0.6", "tap", "wait 2.4" };

	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public Game()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		Restart();
	}

	// The game's static fields as a new process has them, before any of its code ran.
	static readonly List<KeyValuePair<FieldInfo, object>> firstStatics = new List<KeyValuePair<FieldInfo, object>>();

	static Game()
	{
		foreach (Type type in typeof(GameMgr).Assembly.GetTypes())
			if (!type.IsGenericTypeDefinition)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly)
						firstStatics.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
	}

	/// <summary>A new launch on the same prefs file: only what was kept is left.</summary>
	public void Restart()
	{
		foreach (KeyValuePair<FieldInfo, object> field in firstStatics)
			field.Key.SetValue(null, field.Value);
		EngineHost.Reset();
		EngineHost.CatchScriptExceptions = false;
		Scenes.RegisterAll();
		EngineHost.LoadFirstScene(Scenes.First);
	}

	/// <summary>Runs the command lines and returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			Commands commands = new Commands(output);
			foreach (string line in lines)
				commands.Run(line);
		} finally {
			Console.SetOut(console);
		}
		Assert.DoesNotContain("error:", output.ToString());
		return output.ToString();
	}

	/// <summary>What the player sees after the command lines.</summary>
	public string Show(params string[] lines)
	{
		Run(lines);
		return Run("show");
	}

	public bool Active(string name)
	{
		return Run("look " + name).Contains(name + " active");
	}

	/// <summary>The main menu, then the track's level start screen.</summary>
	public string Choose(string track)
	{
		Run(Menu);
		return Show("click PlayButton", "wait 1", "click " + track + "Button", "wait 1");
	}

	/// <summary>From the title to a running race on the track: ready, then go.</summary>
	public void Race(string track)
	{
		Choose(track);
		Run("click StartButton", "wait 2.1");
	}

	/// <summary>Every checkpoint, then the goal, laps times.</summary>
	public static string[] Laps(int laps)
	{
		List<string> lines = new List<string>();
		for (int i = 0; i < laps; i++)
			lines.AddRange(new[] { "enter CheckPoint1", "enter CheckPoint2", "enter Goal" });
		return lines.ToArray();
	}

	/// <summary>A gold on the first track; the level end screen is shown.</summary>
	public string WinFirstTrack()
	{
		Race(Scenes.Tracks[0]);
		Run(Laps(2));
		return Show("wait 3");
	}

	/// <summary>Command lines and arrays of them, in one array.</summary>
	public static string[] Lines(params object[] parts)
	{
		List<string> lines = new List<string>();
		foreach (object part in parts)
			lines.AddRange(part as string[] ?? new[] { (string)part });
		return lines.ToArray();
	}

	/// <summary>The cart's x, y, z as `show` prints them.</summary>
	public static float[] Cart(string shown)
	{
		Match m = Regex.Match(shown, @"cart (\S+) (\S+) (\S+) speed");
		Assert.True(m.Success, shown);
		return new[] { F(m.Groups[1].Value), F(m.Groups[2].Value), F(m.Groups[3].Value) };
	}

	public static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
