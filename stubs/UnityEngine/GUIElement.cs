// A plain stand-in for the Unity engine: screen-space GUI elements keep their text, texture, colour and pixel rect.
namespace UnityEngine {
	public class GUIElement : Behaviour {
	}

	public class GUIText : GUIElement {
		public string text { get; set; }
		public Font font { get; set; }
	}

	public class GUITexture : GUIElement {
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
	}
}
