// A plain stand-in for the Unity engine: the quality level is only kept.
namespace UnityEngine {
	public static class QualitySettings {
		internal static int level;

		public static void SetQualityLevel(int index) { level = index; }
	}
}
