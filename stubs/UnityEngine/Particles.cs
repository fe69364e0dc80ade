// A plain stand-in for the Unity engine: particle systems and emitters count their particles plainly; nothing is drawn.
namespace UnityEngine {
	// Particles alive: those emitted die `life` seconds after the latest emission.
	struct ParticleCount {
		public int count;
		float pending, age;

		public void Emit(int n) {
			count += n;
			age = 0f;
		}

		public void Step(float dt, float rate, float life) {
			pending += rate * dt;
			int n = (int)pending;
			pending -= n;
			if (n > 0) Emit(n);
			age += dt;
			if (age >= life) count = 0;
		}
	}

	public class ParticleSystem : Component {
		ParticleCount particles;
		bool paused;

		public float emissionRate { get; set; } = 10f;
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public int particleCount { get { return particles.count; } }

		public void Play() {
			isPlaying = true;
			paused = false;
		}

		public void Stop() { isPlaying = paused = false; }

		public void Pause() {
			paused = true;
			isPlaying = false;
		}

		public void Clear() { particles = new ParticleCount(); }

		internal override void EngineFrame(float deltaTime) {
			if (!paused) particles.Step(deltaTime, isPlaying ? emissionRate : 0f, startLifetime);
		}
	}

	public class ParticleEmitter : Component {
		// Emission per second while `emit`, particles of one Emit(), and their lifetime in seconds.
		const float Rate = 50f, Burst = 50f, Energy = 3f;
		ParticleCount particles;

		public bool emit { get; set; } = true;
		public int particleCount { get { return particles.count; } }

		public void Emit() { Emit((int)Burst); }
		public void Emit(int count) { particles.Emit(count); }
		public void ClearParticles() { particles = new ParticleCount(); }
		public void Simulate(float deltaTime) { particles.Step(deltaTime, emit ? Rate : 0f, Energy); }

		internal override void EngineFrame(float deltaTime) { Simulate(deltaTime); }
	}
}
