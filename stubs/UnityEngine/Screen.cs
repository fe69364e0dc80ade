// A plain stand-in for the Unity engine: the screen's size as the host sets it.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
