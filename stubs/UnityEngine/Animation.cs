// A plain stand-in for the Unity engine: named animation states advance their time each frame; nothing moves.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object {
		public AnimationClip(string name, float length) {
			this.name = name;
			this.length = length;
		}

		public float length { get; }
	}

	public class AnimationState {
		internal readonly Animation owner;
		internal readonly AnimationClip clip;

		internal AnimationState(Animation owner, AnimationClip clip, string name, WrapMode wrapMode) {
			this.owner = owner;
			this.clip = clip;
			this.name = name;
			this.wrapMode = wrapMode;
		}

		public string name { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }
		public float normalizedTime {
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal void Stop() {
			enabled = false;
			time = 0f;
		}
	}

	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();
		WrapMode mode;

		// The default clip, which Play() plays; the first clip added becomes it.
		public AnimationClip clip { get; set; }

		public WrapMode wrapMode {
			get { return mode; }
			set { mode = value; foreach (AnimationState state in States()) state.wrapMode = value; }
		}

		public AnimationState this[string name] { get { return States().Find(s => s.name == name); } }

		public bool isPlaying { get { return States().Exists(s => s.enabled); } }

		// Instantiate copies the state list by reference: a copy takes states of its own at first use.
		List<AnimationState> States() {
			if (states.Count > 0 && states[0].owner != this) {
				states = states.ConvertAll(s => new AnimationState(this, s.clip, s.name, s.wrapMode) {
					enabled = s.enabled, speed = s.speed, time = s.time, weight = s.weight });
			}
			return states;
		}

		public void AddClip(AnimationClip clip, string newName) {
			States().RemoveAll(s => s.name == newName);
			states.Add(new AnimationState(this, clip, newName, mode));
			if (this.clip == null) this.clip = clip;
		}

		public bool Play() {
			AnimationState state = clip == null ? null : States().Find(s => s.clip == clip);
			return state != null && Play(state.name);
		}

		// Stops the other states and plays this one from its current time.
		public bool Play(string name) {
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState other in states) if (other != state) other.Stop();
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		public bool IsPlaying(string name) {
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public void Stop() { foreach (AnimationState state in States()) state.Stop(); }

		public void Stop(string name) {
			AnimationState state = this[name];
			if (state != null) state.Stop();
		}

		public void Rewind() { foreach (AnimationState state in States()) state.time = 0f; }

		// No animated property exists here, so there is nothing to apply.
		public void Sample() {
		}

		// Once (and any mode but Loop) stops and rewinds at the clip's end, or at its start when played backwards.
		internal override void EngineFrame(float deltaTime) {
			foreach (AnimationState state in States()) {
				if (!state.enabled) continue;
				state.time += deltaTime * state.speed;
				if (state.wrapMode == WrapMode.Loop) {
					if (state.length > 0f) state.time = Mathf.Repeat(state.time, state.length);
				} else if (state.speed > 0f ? state.time >= state.length : state.speed < 0f && state.time <= 0f) {
					state.Stop();
				}
			}
		}
	}
}
