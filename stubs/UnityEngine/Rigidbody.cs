// A plain stand-in for the Unity engine: a rigidbody takes forces and moves by its velocity each fixed step; no gravity, no collision response.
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
		}
	}
}
