// Stand-in for UnityEngine.Input (Unity is not here): axes, buttons, keys, mouse, touches and tilt that
// the host and tests set; down/up edges are worked out frame by frame (Input.EndFrame, called by Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl
	}

	public static class Input
	{
		// Held now, held in the previous frame, and held for this frame only ("b:" buttons, "k:" keys, "m:" mouse).
		static readonly HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), once = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }

		// Host/test setters.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetButton(string buttonName, bool down) { Set("b:" + buttonName, down); }
		public static void PressButton(string buttonName) { Press("b:" + buttonName); }
		public static void SetKey(KeyCode key, bool down) { Set("k:" + key, down); }
		public static void PressKey(KeyCode key) { Press("k:" + key); }
		public static void SetMouseButton(int button, bool down) { Set("m:" + button, down); }
		public static void SetTouches(params Touch[] touches) { s_Touches = (Touch[])(touches ?? new Touch[0]).Clone(); }

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return held.Contains("b:" + buttonName); }
		public static bool GetKeyUp(string name) { return Up("k:" + Key(name)); }
		public static bool GetMouseButton(int button) { return held.Contains("m:" + button); }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		// End of frame: one-frame presses are released, and touches move on (Began/Moved become
		// Stationary with no delta; Ended/Canceled are gone).
		internal static void EndFrame()
		{
			before.Clear();
			before.UnionWith(held);
			held.ExceptWith(once);
			once.Clear();
			List<Touch> next = new List<Touch>();
			foreach (Touch t in s_Touches)
			{
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
				next.Add(new Touch { position = t.position, deltaPosition = Vector2.zero, phase = TouchPhase.Stationary });
			}
			s_Touches = next.ToArray();
		}

		internal static void Reset()
		{
			held.Clear();
			before.Clear();
			once.Clear();
			axes.Clear();
			s_Touches = new Touch[0];
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}

		static void Set(string id, bool down)
		{
			once.Remove(id);
			if (down) held.Add(id);
			else held.Remove(id);
		}

		static void Press(string id)
		{
			if (held.Add(id)) once.Add(id);
		}

		static bool Up(string id) { return !held.Contains(id) && before.Contains(id); }

		// Unity's key names: "k", "1", "space", "left shift", "up"...
		static KeyCode Key(string name)
		{
			string n = (name ?? "").Replace(" ", "");
			if (n.Length == 1 && char.IsDigit(n[0])) n = "Alpha" + n;
			if (Enum.TryParse(n, true, out KeyCode k) || Enum.TryParse(n + "Arrow", true, out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}
}
