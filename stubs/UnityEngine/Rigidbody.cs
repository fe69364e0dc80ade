// A plain stand-in for the Unity engine: a rigidbody takes forces and moves by its velocity each fixed step, then rests on solid boxes;
// no gravity, bounce, friction or turning from contacts.
using System;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Rigidbody : Component {
		// Velocity change per second (Force, Acceleration) and at once (Impulse, VelocityChange) since the last step;
		// the same for turning, with the mass standing for the inertia.
		Vector3 pushRate, push, turnRate, turn;

		public bool isKinematic { get; set; }
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1f;
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public Vector3 centerOfMass { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { Add(ref pushRate, ref push, force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { Add(ref turnRate, ref turn, torque, mode); }
		public void MovePosition(Vector3 position) { this.position = position; }
		public void MoveRotation(Quaternion rotation) { this.rotation = rotation; }

		void Add(ref Vector3 rate, ref Vector3 now, Vector3 amount, ForceMode mode) {
			switch (mode) {
				case ForceMode.Force: rate += amount / mass; break;
				case ForceMode.Acceleration: rate += amount; break;
				case ForceMode.Impulse: now += amount / mass; break;
				default: now += amount; break;
			}
		}

		bool Frozen(RigidbodyConstraints axis) { return (constraints & axis) != 0; }

		internal void Step(float dt) {
			Vector3 v = (velocity + pushRate * dt + push) * Mathf.Clamp01(1f - drag * dt);
			Vector3 w = angularVelocity + turnRate * dt + turn;
			pushRate = push = turnRate = turn = Vector3.zero;
			if (isKinematic) return;
			if (Frozen(RigidbodyConstraints.FreezePositionX)) v.x = 0f;
			if (Frozen(RigidbodyConstraints.FreezePositionY)) v.y = 0f;
			if (Frozen(RigidbodyConstraints.FreezePositionZ)) v.z = 0f;
			if (freezeRotation) w = Vector3.zero;
			if (Frozen(RigidbodyConstraints.FreezeRotationX)) w.x = 0f;
			if (Frozen(RigidbodyConstraints.FreezeRotationY)) w.y = 0f;
			if (Frozen(RigidbodyConstraints.FreezeRotationZ)) w.z = 0f;
			velocity = v;
			angularVelocity = w;
			transform.position += v * dt;
			if (w.sqrMagnitude > 0f)
				transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * transform.rotation;
			StandOnWheels();
			LeaveBoxes();
		}

		static Vector3 AxisVector(int i, float length) {
			return new Vector3(i == 0 ? length : 0f, i == 1 ? length : 0f, i == 2 ? length : 0f);
		}

		// Removes the part of the velocity that goes along `direction` (a unit vector).
		void Stop(Vector3 direction) {
			float along = Vector3.Dot(velocity, direction);
			if (along > 0f) velocity -= direction * along;
		}

		// Each wheel whose ground ray meets a solid box within its radius lifts the body until it stands that radius off it.
		void StandOnWheels() {
			foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>()) {
				RaycastHit hit;
				if (!wheel.Ground(out hit, wheel.radius)) continue;
				Vector3 down = wheel.transform.rotation * Vector3.down;
				transform.position -= down * (wheel.radius - hit.distance);
				Stop(down);
			}
		}

		// The body's own solid box leaves each solid box of another object it overlaps, the shortest way along a world axis.
		void LeaveBoxes() {
			BoxCollider own = GetComponent<BoxCollider>();
			if (own == null || !own.enabled || own.isTrigger) return;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				if (!box.enabled || box.isTrigger || box.attachedRigidbody == this) continue;
				Bounds a = own.bounds, b = box.bounds;
				int axis = -1;
				float depth = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float overlap = Mathf.Min(BoxCollider.Axis(a.max, i), BoxCollider.Axis(b.max, i)) - Mathf.Max(BoxCollider.Axis(a.min, i), BoxCollider.Axis(b.min, i));
					if (overlap <= 0f) { axis = -1; break; }
					if (overlap < depth) { depth = overlap; axis = i; }
				}
				if (axis < 0) continue;
				Vector3 outward = AxisVector(axis, BoxCollider.Axis(a.center, axis) < BoxCollider.Axis(b.center, axis) ? -1f : 1f);
				transform.position += outward * depth;
				Stop(-outward);
			}
		}
	}
}
