using System;
using UnityEngine;

/// <summary>
/// Starts the game from its first scene and reads commands from standard input until it ends.
/// PlayerPrefs are kept in example/playerprefs.txt (or the file UNITY_PLAYERPREFS names), so a
/// second run continues where the first ended.
/// </summary>
public static class Program
{
	public static void Main()
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")))
			Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", "example/playerprefs.txt");
		EngineHost.Reset();
		// A script's exception is logged to standard error and the frame goes on, as in the engine.
		EngineHost.CatchScriptExceptions = true;
		Scenes.RegisterAll();
		EngineHost.LoadFirstScene(Scenes.First);
		Commands commands = new Commands(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			commands.Run(line);
		}
	}
}
