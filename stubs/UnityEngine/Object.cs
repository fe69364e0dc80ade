// A plain stand-in for the Unity engine: the base of every engine object, with the engine's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal string m_name = "";
		internal bool m_destroyed;

		public Object() {
			if (!(this is GameObject) && !(this is Component)) Engine.others.Add(this);
		}

		internal virtual bool IsAlive { get { return !m_destroyed; } }

		public string name {
			get { Component c = this as Component; return c != null && c.m_go != null ? c.m_go.m_name : m_name; }
			set { Component c = this as Component; if (c != null && c.m_go != null) c.m_go.m_name = value; else m_name = value; }
		}

		static bool Dead(Object o) { return ReferenceEquals(o, null) || !o.IsAlive; }

		public static bool operator ==(Object a, Object b) {
			bool an = Dead(a), bn = Dead(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object other) {
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) {
			if (obj && !Engine.toDestroy.Contains(obj)) Engine.toDestroy.Add(obj);
		}
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// For a child object, this marks its whole root hierarchy to be kept and gives no message,
		/// whereas Unity warns that DontDestroyOnLoad only works for root GameObjects.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (target is Component) go = ((Component)target).m_go;
			if (go) go.transform.root.gameObject.m_keep = true;
		}

		public static Object FindObjectOfType(Type type) {
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject g in Engine.objects) if (type.IsInstanceOfType(g) && g.activeInHierarchy) found.Add(g);
			foreach (Component c in Engine.comps) if (type.IsInstanceOfType(c) && c.IsAlive && c.m_go.activeInHierarchy) found.Add(c);
			foreach (Object o in Engine.others) if (type.IsInstanceOfType(o) && o.IsAlive) found.Add(o);
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}

		public static Object Instantiate(Object original) { return Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, new Tuple<Vector3, Quaternion>(position, rotation));
		}

		static Object Clone(Object original, Tuple<Vector3, Quaternion> place) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.m_go;
			if (src == null) {
				// MemberwiseClone makes a shallow copy, so a cloned Material shares its colour,
				// texture and offset dictionaries with the original, unlike Unity's Instantiate,
				// which gives a material with its own property values.
				Object copy = (Object)original.MemberwiseClone();
				Engine.others.Add(copy);
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.defer++;
			GameObject root;
			try {
				root = CopyTree(src, null, map);
				root.m_name = src.m_name + "(Clone)";
				root.transform.position = place != null ? place.Item1 : src.transform.position;
				root.transform.rotation = place != null ? place.Item2 : src.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			} finally {
				Engine.defer--;
			}
			Engine.Flush();
			return map[original];
		}

		static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(src.m_name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.m_active = src.m_active;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParent(parent.transform, false);
			g.transform.m_localPosition = src.transform.m_localPosition;
			g.transform.m_localRotation = src.transform.m_localRotation;
			g.transform.m_localScale = src.transform.m_localScale;
			foreach (Component c in src.components.ToArray())
				if (!(c is Transform) && c.IsAlive) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, g, map);
			return g;
		}

		/// <summary>
		/// Every instance field that is not readonly is copied, private and non-serialized ones
		/// included, and objects of plain classes are shared rather than duplicated, unlike Unity's
		/// Instantiate, which copies only serialized fields and gives serializable class fields
		/// their own copies.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			if (from is Behaviour) ((Behaviour)to).m_enabled = ((Behaviour)from).m_enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object m) ? m : v;
			Array a = v as Array;
			if (a != null) {
				a = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			return v;
		}
	}
}
