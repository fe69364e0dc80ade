// A plain stand-in for the Unity engine: ray casts against box colliders, and the fixed step that moves rigidbodies.
using System;

namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public float distance { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			return Cast(ray, out hitInfo, distance, layerMask, null);
		}

		// The nearest enabled BoxCollider on an active object of the mask's layers that `accept` lets through.
		internal static bool Cast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, Predicate<BoxCollider> accept) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				float distance;
				Vector3 normal;
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0 || (accept != null && !accept(box))) continue;
				if (!box.Intersect(ray, out distance, out normal) || distance > maxDistance || (found && distance >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { collider = box, distance = distance, point = ray.origin + ray.direction * distance, normal = normal };
				found = true;
			}
			return found;
		}

		// Called by the engine after each fixed step's FixedUpdate messages.
		internal static void Simulate(float dt) {
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) body.Step(dt);
		}
	}
}
