// A plain stand-in for the Unity engine: input as the host sets it; a "Down" holds only on the frame a press is first seen.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, D = 100, S = 115, W = 119,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public struct Touch {
		int m_fingerId, m_tapCount;
		Vector2 m_position, m_deltaPosition;
		TouchPhase m_phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase, int tapCount = 1, Vector2 deltaPosition = default(Vector2)) {
			m_fingerId = fingerId;
			m_position = position;
			m_phase = phase;
			m_tapCount = tapCount;
			m_deltaPosition = deltaPosition;
		}

		public int fingerId { get { return m_fingerId; } }
		public Vector2 position { get { return m_position; } }
		public Vector2 deltaPosition { get { return m_deltaPosition; } }
		public TouchPhase phase { get { return m_phase; } }
		public int tapCount { get { return m_tapCount; } }
	}

	public static class Input {
		internal static Touch[] m_touches = new Touch[0];
		internal static Vector3 m_mouse, m_acceleration;
		static HashSet<string> held = new HashSet<string>(), current = new HashSet<string>(), down = new HashSet<string>();

		internal static void Set(string id, bool on) {
			if (on) held.Add(id);
			else held.Remove(id);
		}

		internal static void BeginFrame() {
			down.Clear();
			foreach (string id in held) if (!current.Contains(id)) down.Add(id);
			current = new HashSet<string>(held);
		}

		internal static void Reset() {
			m_touches = new Touch[0];
			m_mouse = m_acceleration = Vector3.zero;
			held.Clear();
			current.Clear();
			down.Clear();
		}

		/// <summary>
		/// An unknown button name just gives false here, unlike Unity, which throws an
		/// ArgumentException for a button not set up in the input manager.
		/// </summary>
		public static bool GetButton(string buttonName) { return current.Contains("button:" + buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains("button:" + buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains("key:" + key); }
		public static bool GetMouseButton(int button) { return current.Contains("mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
		public static Vector3 mousePosition { get { return m_mouse; } }
		public static Vector3 acceleration { get { return m_acceleration; } }
		public static int touchCount { get { return m_touches.Length; } }
		public static Touch GetTouch(int index) { return m_touches[index]; }
		public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }
	}
}
