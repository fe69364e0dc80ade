// A plain stand-in for the Unity engine: simulated time, advanced by the host a fixed step a frame.
using System;

namespace UnityEngine {
	public static class Time {
		internal static double now, fixedNow, real;
		internal static float delta;
		internal static bool inFixed;
		static float m_timeScale = 1f;

		internal static double Now { get { return inFixed ? fixedNow : now; } }

		public static float time { get { return (float)Now; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get { return m_timeScale; } set { m_timeScale = Math.Max(0f, value); } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; internal set; }

		internal static void Reset() {
			now = fixedNow = real = 0;
			delta = 0f;
			inFixed = false;
			fixedDeltaTime = 0.02f;
			m_timeScale = 1f;
			frameCount = 0;
		}
	}
}
