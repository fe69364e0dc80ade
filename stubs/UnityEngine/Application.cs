// A plain stand-in for the Unity engine: scene loading (at the end of the frame), data folder and URLs.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }

		public static string dataPath {
			get { return (Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? AppContext.BaseDirectory).TrimEnd('/', '\\'); }
		}

		public static void LoadLevel(string name) { Engine.loads.Add(new KeyValuePair<string, bool>(name, false)); }
		public static void LoadLevelAdditive(string name) { Engine.loads.Add(new KeyValuePair<string, bool>(name, true)); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}
}
