// A plain stand-in for the Unity engine: scene objects holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool m_active = true, m_keep, m_asset, m_pendingWake;
		Transform m_transform;

		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			m_name = name;
			Engine.objects.Add(this);
			if (Engine.defer > 0) {
				m_pendingWake = true;
				Engine.deferred.Add(this);
			}
			m_transform = (Transform)AddComponent(typeof(Transform));
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy {
			get {
				if (!m_active || m_destroyed) return false;
				Transform p = m_transform == null ? null : m_transform.m_parent;
				return p == null ? !m_asset : p.m_go.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (m_active == value) return;
			bool before = activeInHierarchy;
			m_active = value;
			if (before != activeInHierarchy) Engine.Sync(this, true);
		}

		public Component AddComponent(Type type) {
			Component c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			c.m_go = this;
			components.Add(c);
			Engine.comps.Add(c);
			Engine.Construct(c);
			if (!m_pendingWake) Engine.Refresh(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T && c.IsAlive) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && c.IsAlive) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (Type t = c.GetType(); t != typeof(Object) && c.IsAlive; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T && c.IsAlive) found.Add((T)(object)c);
			return found.ToArray();
		}
		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> found) {
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T && c.IsAlive) found.Add((T)(object)c);
			foreach (Transform child in g.m_transform.children) Collect(child.m_go, includeInactive, found);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy || g.m_name != path[path.Length - 1]) continue;
				Transform t = g.m_transform;
				int i = path.Length - 2;
				for (; i >= 0 && path[i] != ""; i--) {
					t = t.m_parent;
					if (t == null || t.m_go.m_name != path[i]) break;
				}
				if (i >= 0 && path[i] != "") continue;
				if (rooted && t.m_parent != null) continue;
				return g;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.objects) if (g.tag == tag && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}
}
