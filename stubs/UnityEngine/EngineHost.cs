// A plain stand-in for the Unity engine: the host's side — scenes, frames and input, as the example and tests drive them.
using System;

namespace UnityEngine {
	public static class EngineHost {
		public static float FrameStep = 1f / 60f;
		// false: a script's exception goes up to the host; true: it is logged and the frame goes on, as in the engine.
		public static bool CatchScriptExceptions;

		public static void Reset() {
			Engine.Reset();
			FrameStep = 1f / 60f;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.data = null;
			Random.rng = new System.Random(0);
			SetScreen(960, 640);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			QualitySettings.level = 0;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Social.Reset();
		}

		public static void RegisterScene(string name, Action build) {
			Engine.scenes[name] = new System.Collections.Generic.KeyValuePair<int, Action>(Engine.scenes.Count, build);
		}

		public static void LoadFirstScene(string name) {
			if (!Engine.scenes.ContainsKey(name)) throw new ArgumentException("No scene registered as " + name);
			Engine.LoadScene(name, false);
		}

		public static void Frame() { Engine.Frame(); }

		public static void Run(float seconds) {
			for (int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4); n > 0; n--) Engine.Frame();
		}

		public static void SetTouches(params Touch[] touches) { Input.m_touches = touches ?? new Touch[0]; }
		public static void SetMouse(Vector3 position, bool leftButton) {
			Input.m_mouse = position;
			Input.Set("mouse0", leftButton);
		}
		public static void SetButton(string name, bool held) { Input.Set("button:" + name, held); }
		public static void SetKey(KeyCode key, bool held) { Input.Set("key:" + key, held); }
		public static void SetAcceleration(Vector3 a) { Input.m_acceleration = a; }
		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}
		public static void SetRandomSeed(int seed) { Random.rng = new System.Random(seed); }

		// An object the scene does not hold, as a prefab: never wakes or updates, found by no search,
		// kept across scene loads; Instantiate makes live copies of it.
		public static void MakePrefab(GameObject go) {
			go.transform.SetParent(null, true);
			go.m_asset = true;
			Engine.Sync(go, true);
		}

		public static void Send(GameObject target, string message, object arg) {
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && c.m_on && c.IsAlive) Engine.Send(c, message, arg, true);
		}

		public static void Pause(bool paused) { SendAll("OnApplicationPause", paused); }
		public static void Quit() { SendAll("OnApplicationQuit", null); }

		static void SendAll(string message, object arg) {
			foreach (GameObject g in Engine.objects.ToArray()) if (g.transform.m_parent == null) Engine.SendDeep(g, message, arg);
		}
	}
}
