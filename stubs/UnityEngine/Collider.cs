// A plain stand-in for the Unity engine: colliders are shapes for ray casts and for keeping bodies on solid boxes; no contacts are detected.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(center, transform.lossyScale); } }

		Vector3 HalfSize {
			get {
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}

		public override Bounds bounds {
			get {
				Quaternion r = transform.rotation;
				Vector3 h = HalfSize, x = r * new Vector3(h.x, 0f, 0f), y = r * new Vector3(0f, h.y, 0f), z = r * new Vector3(0f, 0f, h.z);
				Vector3 extents = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x),
					Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
				return new Bounds(WorldCenter, extents * 2f);
			}
		}

		internal static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		// Where a ray (unit direction) enters the oriented box; a ray that starts inside hits nothing, as in the engine.
		internal bool Intersect(Ray ray, out float distance, out Vector3 normal) {
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (ray.origin - WorldCenter), d = inverse * ray.direction, h = HalfSize;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int face = -1;
			distance = 0f;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++) {
				float oi = Axis(o, i), di = Axis(d, i), hi = Axis(h, i);
				if (Mathf.Abs(di) < 1e-9f) {
					if (Mathf.Abs(oi) > hi) return false;
					continue;
				}
				float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) { near = t1; face = i; }
				if (t2 < far) far = t2;
				if (near > far) return false;
			}
			if (face < 0 || near < 0f) return false;
			float side = Axis(d, face) < 0f ? 1f : -1f;
			normal = transform.rotation * new Vector3(face == 0 ? side : 0f, face == 1 ? side : 0f, face == 2 ? side : 0f);
			distance = near;
			return true;
		}
	}

	public class WheelCollider : Collider {
		// How far past the radius the ground still counts as touched.
		const float GroundMargin = 0.05f;

		public float radius { get; set; } = 0.5f;

		// Ground is an enabled, solid box within the radius below the wheel's centre, outside the wheel's own object tree.
		public bool isGrounded {
			get {
				RaycastHit hit;
				return Ground(out hit, radius + GroundMargin);
			}
		}

		// The ground ray, down from the wheel's centre.
		internal bool Ground(out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Transform root = transform.root;
			Ray down = new Ray(transform.position, transform.rotation * Vector3.down);
			return Physics.Cast(down, out hit, distance, ~0, box => !box.isTrigger && box.transform.root != root);
		}

		// Turns a minute of the rigidbody's speed along the wheel's forward makes at this radius.
		public float rpm {
			get {
				Rigidbody body = attachedRigidbody;
				if (body == null || radius <= 0f) return 0f;
				return Vector3.Dot(body.velocity, transform.rotation * Vector3.forward) / (2f * Mathf.PI * radius) * 60f;
			}
		}
	}

	public class PhysicMaterial : Object {
	}

	// The host makes these to send OnCollisionEnter: collider is the other object's, contacts name this side's collider.
	public class Collision {
		public Collision(Collider collider, Vector3 relativeVelocity, params ContactPoint[] contacts) {
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts;
		}

		public Collider collider { get; }
		public Vector3 relativeVelocity { get; }
		public ContactPoint[] contacts { get; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public struct ContactPoint {
		public ContactPoint(Collider thisCollider, Collider otherCollider, Vector3 point, Vector3 normal) {
			this.thisCollider = thisCollider;
			this.otherCollider = otherCollider;
			this.point = point;
			this.normal = normal;
		}

		public Collider thisCollider { get; }
		public Collider otherCollider { get; }
		public Vector3 point { get; }
		public Vector3 normal { get; }
	}
}
