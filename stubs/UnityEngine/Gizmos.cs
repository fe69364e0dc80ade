// A plain stand-in for the Unity engine: editor gizmos; nothing is drawn here.
namespace UnityEngine {
	public static class Gizmos {
		public static Color color { get; set; } = Color.white;

		public static void DrawCube(Vector3 center, Vector3 size) {
		}

		public static void DrawLine(Vector3 from, Vector3 to) {
		}
	}
}
