// A plain stand-in for the Unity engine: renderers, the mesh filter and the 3D text mesh keep what is set; nothing is drawn.
namespace UnityEngine {
	public class Renderer : Component {
		Material shared;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial {
			get { if (shared == null) shared = new Material(); return shared; }
			set { shared = value; }
		}

		// The first get gives this renderer its own copy of the shared material, as the engine does.
		public Material material {
			get {
				if (shared == null || shared.owner != this) {
					shared = shared == null ? new Material() : new Material(shared) { name = shared.name + " (Instance)" };
					shared.owner = this;
				}
				return shared;
			}
			set { shared = value; }
		}

		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer {
	}

	public class ParticleRenderer : Renderer {
	}

	public class MeshFilter : Component {
		public Mesh mesh { get; set; }
	}

	public class TextMesh : Component {
		public string text { get; set; }
		public Font font { get; set; }
	}
}
