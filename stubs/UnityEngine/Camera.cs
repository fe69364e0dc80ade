// A plain stand-in for the Unity engine: a camera maps screen points to rays and back; it renders nothing.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		// Viewport rect, 0..1 of the screen.
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float pixelWidth { get { return rect.width * Screen.width; } }
		public float pixelHeight { get { return rect.height * Screen.height; } }

		public static Camera main {
			get {
				foreach (Camera camera in Object.FindObjectsOfType(typeof(Camera)))
					if (camera.enabled && camera.tag == "MainCamera") return camera;
				return null;
			}
		}

		// Half the view's width and height: of the box when orthographic, at distance 1 when perspective.
		Vector2 HalfView() {
			float half = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(half * pixelWidth / pixelHeight, half);
		}

		// The camera looks along its transform's forward (+z).
		public Ray ScreenPointToRay(Vector3 position) {
			Vector2 half = HalfView();
			float x = ((position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f) * half.x;
			float y = ((position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f) * half.y;
			Quaternion rotation = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + rotation * new Vector3(x, y, 0f), rotation * Vector3.forward);
			return new Ray(transform.position, rotation * new Vector3(x, y, 1f));
		}

		// z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector2 half = HalfView();
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float depthScale = orthographic ? 1f : local.z;
			return new Vector3(rect.x * Screen.width + (local.x / (depthScale * half.x) + 1f) * 0.5f * pixelWidth,
				rect.y * Screen.height + (local.y / (depthScale * half.y) + 1f) * 0.5f * pixelHeight, local.z);
		}
	}
}
