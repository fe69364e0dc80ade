// A plain stand-in for the Unity engine: keyframed curves, evaluated as cubic Hermite splines with the keys' tangents.
using System;

namespace UnityEngine {
	public enum WrapMode {
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public struct Keyframe {
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }

		public Keyframe(float time, float value) : this() {
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Unlike Unity's AnimationCurve, this stub has no keys property, AddKey, MoveKey or length, so
	/// a curve's keys cannot be read or changed after it is constructed.
	/// </summary>
	public class AnimationCurve {
		Keyframe[] keys;

		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
			Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
		}

		public float Evaluate(float time) {
			if (keys.Length == 0)
				return 0f;
			Keyframe first = keys[0], last = keys[keys.Length - 1];
			float span = last.time - first.time;
			if (span <= 0f)
				return first.value;
			if (time < first.time || time > last.time) {
				WrapMode mode = time < first.time ? preWrapMode : postWrapMode;
				if (mode == WrapMode.Loop)
					time = first.time + Mathf.Repeat(time - first.time, span);
				else if (mode == WrapMode.PingPong)
					time = first.time + Mathf.PingPong(time - first.time, span);
				else
					return time < first.time ? first.value : last.value;
			}
			int i = 1;
			while (i < keys.Length - 1 && keys[i].time < time)
				i++;
			Keyframe k0 = keys[i - 1], k1 = keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f)
				return k1.value;
			float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
				+ (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
		}
	}
}
