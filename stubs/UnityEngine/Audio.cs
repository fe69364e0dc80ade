// A plain stand-in for the Unity engine: audio sources keep their state and play silently for their clip's length.
namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}

		public float length { get; }
	}

	public class AudioListener : Behaviour {
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour {
		AudioClip playedClip;
		bool paused;

		// Changing the clip stops the one playing, as in the engine.
		public AudioClip clip {
			get { return playedClip; }
			set { if (value != playedClip) Stop(); playedClip = value; }
		}
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public float time { get; set; }
		public bool isPlaying { get; private set; }
		// The clip of the latest PlayOneShot, for the host to check.
		public AudioClip lastOneShot { get; private set; }

		// Starts the clip from its beginning, or goes on from where Pause left it.
		public void Play() {
			if (!paused) time = 0f;
			paused = false;
			isPlaying = clip != null;
		}

		public void Pause() {
			paused = isPlaying;
			isPlaying = false;
		}

		public void Stop() {
			isPlaying = paused = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }

		// Sound runs in unscaled time and holds while the listener is paused.
		internal override void EngineFrame(float deltaTime) {
			if (!isPlaying || AudioListener.pause) return;
			time += EngineHost.FrameStep * Mathf.Abs(pitch);
			if (time < clip.length) return;
			if (loop && clip.length > 0f) time %= clip.length;
			else Stop();
		}
	}
}
