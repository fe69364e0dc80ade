// A plain stand-in for the Unity engine: a light keeps its intensity and colour; nothing is lit.
namespace UnityEngine {
	public class Light : Behaviour {
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}
}
