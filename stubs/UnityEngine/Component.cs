// A plain stand-in for the Unity engine: the base of everything attached to a GameObject.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject m_go;
		internal bool m_awoken, m_on, m_started;

		internal override bool IsAlive { get { return m_go != null && !m_destroyed; } }

		// Per-frame engine work of a component, called before the Update messages.
		internal virtual void EngineFrame(float deltaTime) {}

		/// <summary>
		/// After Destroy this still returns the object, unlike Unity, which throws a
		/// MissingReferenceException when a destroyed component is used.
		/// </summary>
		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go.transform; } }
		public string tag { get { return m_go.tag; } set { m_go.tag = value; } }

		public T GetComponent<T>() { return m_go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_go.GetComponent(type); }
		public Component GetComponent(string type) { return m_go.GetComponent(type); }
		public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }

		public Animation animation { get { return m_go.animation; } }
		public AudioSource audio { get { return m_go.audio; } }
		public Camera camera { get { return m_go.camera; } }
		public Collider collider { get { return m_go.collider; } }
		public GUIText guiText { get { return m_go.guiText; } }
		public GUITexture guiTexture { get { return m_go.guiTexture; } }
		public Light light { get { return m_go.light; } }
		public ParticleEmitter particleEmitter { get { return m_go.particleEmitter; } }
		public ParticleSystem particleSystem { get { return m_go.particleSystem; } }
		public Renderer renderer { get { return m_go.renderer; } }
		public Rigidbody rigidbody { get { return m_go.rigidbody; } }
	}
}
