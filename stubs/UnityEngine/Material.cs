// A plain stand-in for the Unity engine: materials, textures, fonts and meshes keep what is set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		internal Renderer owner;

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		// A colour never set reads white, as on a fresh material.
		public Color GetColor(string propertyName) {
			Color color;
			return colors.TryGetValue(propertyName, out color) ? color : Color.white;
		}

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName) {
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName) {
			Vector2 offset;
			offsets.TryGetValue(propertyName, out offset);
			return offset;
		}
	}

	/// <summary>
	/// Texture and its subclasses here hold no size or pixel data, unlike Unity, where Texture
	/// exposes width and height and Texture2D adds pixel reading and writing.
	/// </summary>
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Font : Object {
	}

	public class Mesh : Object {
	}
}
