// A plain stand-in for the Unity engine: what a coroutine can wait for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {}
	public sealed class WaitForFixedUpdate : YieldInstruction {}

	/// <summary>
	/// Unlike Unity, whose Coroutine has no public constructor, this stub can be built with new and
	/// keeps the routine's run state in its own fields.
	/// </summary>
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal int stamp, resumeFrame;
		internal double resumeTime;
		internal List<Coroutine> waiters = new List<Coroutine>();
	}
}
