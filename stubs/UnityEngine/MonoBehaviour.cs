// A plain stand-in for the Unity engine: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartNamed(methodName, value, true); }

		Coroutine StartNamed(string methodName, object value, bool withArg) {
			MethodInfo m = Engine.FindMethod(GetType(), methodName, withArg);
			if (m == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = Engine.Call(this, m, value) as IEnumerator;
			return routine == null ? null : Engine.StartRoutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in Engine.routines) if (ReferenceEquals(c.owner, this) && c.name == methodName) c.done = true;
		}
		public void StopAllCoroutines() { Engine.StopAll(this, false); }

		/// <summary>
		/// Only this single delayed call exists here, while Unity's MonoBehaviour also offers
		/// InvokeRepeating, CancelInvoke and IsInvoking.
		/// </summary>
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, name = methodName, due = Time.Now + time, stamp = ++Engine.serial });
		}
	}
}
