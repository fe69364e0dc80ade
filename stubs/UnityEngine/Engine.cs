// A plain stand-in for the Unity engine: the runtime behind it — object lists, messages, coroutines, invokes, frames, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	internal static class Engine {
		internal sealed class Invocation {
			internal MonoBehaviour owner;
			internal string name;
			internal double due;
			internal int stamp;
			internal bool done;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();
		internal static List<Object> others = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		internal static Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		internal static List<GameObject> deferred = new List<GameObject>();
		internal static int defer, serial;
		static Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static void Reset() {
			foreach (GameObject g in objects) g.m_destroyed = true;
			foreach (Component c in comps) c.m_destroyed = true;
			foreach (Object o in others) o.m_destroyed = true;
			objects.Clear(); comps.Clear(); others.Clear(); routines.Clear(); invokes.Clear();
			toDestroy.Clear(); loads.Clear(); scenes.Clear(); deferred.Clear();
			defer = 0;
		}

		// Messages: the most derived declaration of the name, private ones too; an argument is dropped
		// when the method takes none.
		internal static MethodInfo FindMethod(Type type, string name, bool withArg) {
			Tuple<Type, string, bool> key = Tuple.Create(type, name, withArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo none = null, one = null;
				foreach (MethodInfo m in t.GetMethods(Declared)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0) none = m;
					else if (n == 1) one = m;
				}
				found = withArg ? one ?? none : none;
			}
			methods[key] = found;
			return found;
		}

		internal static object Call(MonoBehaviour b, MethodInfo m, object arg) {
			try {
				return m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			} catch (TargetInvocationException e) {
				Fail(e.InnerException);
				return null;
			}
		}

		internal static void Fail(Exception e) {
			// Unless the host sets CatchScriptExceptions, a script exception is rethrown with its
			// original stack and ends the frame, unlike Unity, which only logs it and carries on.
			if (!EngineHost.CatchScriptExceptions) ExceptionDispatchInfo.Capture(e).Throw();
			Debug.LogError(e);
		}

		internal static object Send(Component c, string message, object arg = null, bool withArg = false) {
			MonoBehaviour b = c as MonoBehaviour;
			MethodInfo m = b == null ? null : FindMethod(b.GetType(), message, withArg);
			return m == null ? null : Call(b, m, arg);
		}

		internal static void SendDeep(GameObject g, string message, object arg) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) if (c.IsAlive) Send(c, message, arg, true);
			foreach (Transform t in g.transform.children.ToArray()) SendDeep(t.m_go, message, arg);
		}

		internal static void Construct(Component c) {
			ConstructorInfo ctor = c.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor == null) throw new MissingMethodException(c.GetType().Name + " has no parameterless constructor");
			try {
				ctor.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Fail(e.InnerException);
			}
		}

		// Brings a component's Awake/OnEnable/OnDisable state in line with its object's activity and `enabled`.
		internal static void Refresh(Component c) {
			if (!c.IsAlive || c.m_go.m_pendingWake) return;
			bool active = c.m_go.activeInHierarchy;
			if (active && !c.m_awoken) {
				c.m_awoken = true;
				Send(c, "Awake");
				active = c.IsAlive && c.m_go.activeInHierarchy;
			}
			if (!active) StopAll(c, true);
			Behaviour b = c as Behaviour;
			bool on = active && c.m_awoken && (b == null || b.m_enabled);
			if (on == c.m_on) return;
			c.m_on = on;
			Send(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void Sync(GameObject g, bool deep) {
			foreach (Component c in g.components.ToArray()) Refresh(c);
			if (deep) foreach (Transform t in g.transform.children.ToArray()) Sync(t.m_go, true);
		}

		// Wakes the objects made while a scene was built or an object copied, once that is over.
		internal static void Flush() {
			if (defer > 0) return;
			GameObject[] list = deferred.ToArray();
			deferred.Clear();
			foreach (GameObject g in list) g.m_pendingWake = false;
			foreach (GameObject g in list) if (!g.m_destroyed) Sync(g, false);
		}

		internal static void StopAll(Component c, bool invokesToo) {
			foreach (Coroutine r in routines) if (ReferenceEquals(r.owner, c)) r.done = true;
			if (invokesToo) foreach (Invocation v in invokes) if (ReferenceEquals(v.owner, c)) v.done = true;
		}

		internal static void DestroyNow(Object o) {
			if (!o) return;
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Component c in g.components.ToArray()) if (!(c is Transform)) Kill(c);
				foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.m_go);
				Kill(g.transform);
				if (g.transform.m_parent != null) g.transform.m_parent.children.Remove(g.transform);
				g.m_destroyed = true;
			} else if (o is Transform) {
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
			} else if (o is Component) {
				Kill((Component)o);
				((Component)o).m_go.components.Remove((Component)o);
			} else {
				o.m_destroyed = true;
			}
		}

		static void Kill(Component c) {
			if (c.m_destroyed) return;
			if (c.m_on) {
				c.m_on = false;
				Send(c, "OnDisable");
			}
			StopAll(c, true);
			if (c.m_awoken) Send(c, "OnDestroy");
			c.m_destroyed = true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name) {
			if (routine == null) return null;
			if (!owner.m_go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, name = name };
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co) {
			while (!co.done) {
				bool more;
				try {
					more = co.routine.MoveNext();
				} catch (Exception e) {
					co.done = true;
					Fail(e);
					return;
				}
				if (co.done) return;
				if (!more) {
					co.done = true;
					foreach (Coroutine w in co.waiters.ToArray()) if (!w.done && w.wait == co) { w.wait = null; Step(w); }
					return;
				}
				object y = co.routine.Current;
				if (y is IEnumerator) y = StartRoutine(co.owner, (IEnumerator)y, null);
				Coroutine sub = y as Coroutine;
				if (sub != null) {
					if (sub.done) continue;
					sub.waiters.Add(co);
					co.wait = sub;
					return;
				}
				WaitForSeconds ws = y as WaitForSeconds;
				co.wait = y;
				co.stamp = ++serial;
				co.resumeFrame = Time.frameCount + 1;
				co.resumeTime = ws == null ? 0 : Time.Now + ws.seconds;
				return;
			}
		}

		// Phase 0: after Update (yield null, WaitForSeconds); 1: end of frame; 2: after a fixed step.
		static void Resume(int phase) {
			int limit = serial, n = routines.Count;
			for (int i = 0; i < n; i++) {
				Coroutine co = routines[i];
				if (co.done || co.wait is Coroutine || co.stamp > limit) continue;
				int kind = co.wait is WaitForEndOfFrame ? 1 : co.wait is WaitForFixedUpdate ? 2 : 0;
				if (kind != phase) continue;
				if (kind == 0 && (Time.frameCount < co.resumeFrame || Time.Now + 1e-6 < co.resumeTime)) continue;
				co.wait = null;
				Step(co);
			}
		}

		static void RunInvokes() {
			int limit = serial;
			Invocation[] due = invokes.Where(v => !v.done && v.stamp <= limit && Time.Now + 1e-6 >= v.due).OrderBy(v => v.due).ToArray();
			foreach (Invocation v in due) {
				if (v.done) continue;
				v.done = true;
				if (!v.owner.IsAlive) continue;
				MethodInfo m = FindMethod(v.owner.GetType(), v.name, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + v.owner.GetType().Name + "." + v.name + " couldn't be called.");
				else Call(v.owner, m, null);
			}
		}

		static void StartOne(MonoBehaviour b) {
			b.m_started = true;
			MethodInfo m = FindMethod(b.GetType(), "Start", false);
			IEnumerator r = m == null ? null : Call(b, m, null) as IEnumerator;
			if (r != null) StartRoutine(b, r, null);
		}

		static void Each(string message) {
			int n = comps.Count;
			for (int i = 0; i < n; i++) {
				MonoBehaviour b = comps[i] as MonoBehaviour;
				if (b == null || !b.m_on || !b.IsAlive) continue;
				if (!b.m_started) StartOne(b);
				if (message != null && b.m_on) Send(b, message);
			}
		}

		internal static void Frame() {
			Time.frameCount++;
			// Frame time here is the host's fixed FrameStep scaled by timeScale, unlike Unity,
			// where it comes from the measured time between frames.
			Time.real += EngineHost.FrameStep;
			Time.delta = EngineHost.FrameStep * Time.timeScale;
			Time.now += Time.delta;
			Input.BeginFrame();
			Each(null);
			// This runs as many fixed steps as the elapsed time needs, with no cap, unlike Unity,
			// which limits catch-up through Time.maximumDeltaTime.
			while (Time.fixedDeltaTime > 0f && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
				Time.fixedNow += Time.fixedDeltaTime;
				Time.inFixed = true;
				try {
					Each("FixedUpdate");
					Physics.Simulate(Time.fixedDeltaTime);
					Resume(2);
				} finally {
					Time.inFixed = false;
				}
			}
			int count = comps.Count;
			for (int i = 0; i < count; i++) if (comps[i].m_on && comps[i].IsAlive) comps[i].EngineFrame(Time.deltaTime);
			Each("Update");
			RunInvokes();
			Resume(0);
			Each("LateUpdate");
			Resume(1);
			EndOfFrame();
		}

		static void EndOfFrame() {
			KeyValuePair<string, bool>[] pending = loads.ToArray();
			loads.Clear();
			DestroyPending();
			foreach (KeyValuePair<string, bool> load in pending) {
				LoadScene(load.Key, load.Value);
				DestroyPending();
			}
			objects.RemoveAll(g => g.m_destroyed);
			comps.RemoveAll(c => !c.IsAlive);
			others.RemoveAll(o => o.m_destroyed);
			routines.RemoveAll(r => r.done);
			invokes.RemoveAll(v => v.done);
		}

		static void DestroyPending() {
			while (toDestroy.Count > 0) {
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		internal static void LoadScene(string name, bool additive) {
			KeyValuePair<int, Action> scene;
			if (!scenes.TryGetValue(name, out scene)) {
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			List<GameObject> kept = new List<GameObject>();
			if (!additive) {
				foreach (GameObject g in objects.ToArray()) {
					if (g.m_destroyed || g.transform.m_parent != null) continue;
					if (g.m_keep || g.m_asset) kept.Add(g);
					else DestroyNow(g);
				}
			}
			defer++;
			try {
				scene.Value();
			} finally {
				defer--;
			}
			if (!additive) {
				Application.loadedLevelName = name;
				Application.loadedLevel = scene.Key;
			}
			Flush();
			foreach (GameObject g in kept) if (!g.m_destroyed) SendDeep(g, "OnLevelWasLoaded", scene.Key);
		}
	}
}
