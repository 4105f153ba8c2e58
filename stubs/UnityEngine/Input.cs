// Stand-in for UnityEngine.Input: keys and mouse buttons fed by EngineHost.PressKey / MouseButton, one frame at a time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		LeftShift = 304, RightShift = 303, LeftControl = 306, RightControl = 305, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public partial struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public partial class Input
	{
		static readonly List<string> queuedKeys = new List<string> ();
		static readonly HashSet<string> down = new HashSet<string> ();
		static readonly HashSet<string> up = new HashSet<string> ();
		static readonly Queue<KeyValuePair<int, bool>> mouseQueue = new Queue<KeyValuePair<int, bool>> ();
		static readonly bool[] held = new bool[3];
		static readonly int[] downFrame = { -1, -1, -1 }, upFrame = { -1, -1, -1 };

		internal static void QueueKey (string name) { queuedKeys.Add (Norm (name)); }
		internal static void QueueMouse (int button, bool isDown) { mouseQueue.Enqueue (new KeyValuePair<int, bool> (button, isDown)); }

		// A queued key is down (GetKey, GetKeyDown) for one frame and up (GetKeyUp) the next; one mouse change per button per frame.
		internal static void NextFrame ()
		{
			up.Clear ();
			up.UnionWith (down);
			down.Clear ();
			foreach (string k in queuedKeys) { down.Add (k); up.Remove (k); }
			queuedKeys.Clear ();
			bool[] changed = new bool[3];
			int n = mouseQueue.Count;
			List<KeyValuePair<int, bool>> later = new List<KeyValuePair<int, bool>> ();
			for (int i = 0; i < n; i++) {
				KeyValuePair<int, bool> e = mouseQueue.Dequeue ();
				int b = e.Key;
				if (b < 0 || b > 2) continue;
				if (changed[b]) { later.Add (e); continue; }
				changed[b] = true;
				held[b] = e.Value;
				if (e.Value) downFrame[b] = Time.frameCount; else upFrame[b] = Time.frameCount;
			}
			foreach (KeyValuePair<int, bool> e in later) mouseQueue.Enqueue (e);
		}

		internal static void ResetInput ()
		{
			queuedKeys.Clear (); down.Clear (); up.Clear (); mouseQueue.Clear ();
			for (int i = 0; i < 3; i++) { held[i] = false; downFrame[i] = -1; upFrame[i] = -1; }
		}

		static string Norm (string name) { return (name ?? "").Trim ().ToLowerInvariant (); }
		static string Name (KeyCode k)
		{
			if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) return ((int)k - 48).ToString ();
			switch (k) {
			case KeyCode.UpArrow: return "up";
			case KeyCode.DownArrow: return "down";
			case KeyCode.LeftArrow: return "left";
			case KeyCode.RightArrow: return "right";
			case KeyCode.LeftShift: return "left shift";
			case KeyCode.RightShift: return "right shift";
			case KeyCode.LeftControl: return "left ctrl";
			case KeyCode.RightControl: return "right ctrl";
			}
			return k.ToString ().ToLowerInvariant ();
		}

		public static bool GetKey (string name) { return down.Contains (Norm (name)); }
		public static bool GetKeyDown (string name) { return down.Contains (Norm (name)); }
		public static bool GetKeyUp (string name) { return up.Contains (Norm (name)); }
		public static bool GetKey (KeyCode key) { return GetKey (Name (key)); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (Name (key)); }
		public static bool GetKeyUp (KeyCode key) { return GetKeyUp (Name (key)); }
		public static bool GetButtonDown (string buttonName) { return buttonName == "Cancel" ? GetKeyDown ("escape") : buttonName == "Submit" ? GetKeyDown ("return") : false; }
		public static bool GetButton (string buttonName) { return GetButtonDown (buttonName); }
		public static bool GetButtonUp (string buttonName) { return false; }
		public static float GetAxis (string axisName) { return 0f; }
		public static float GetAxisRaw (string axisName) { return 0f; }
		public static bool anyKey { get { return down.Count > 0 || held[0] || held[1] || held[2]; } }
		public static bool anyKeyDown { get { return down.Count > 0 || GetMouseButtonDown (0) || GetMouseButtonDown (1); } }

		public static bool GetMouseButton (int button) { return button >= 0 && button < 3 && held[button]; }
		public static bool GetMouseButtonDown (int button) { return button >= 0 && button < 3 && downFrame[button] == Time.frameCount; }
		public static bool GetMouseButtonUp (int button) { return button >= 0 && button < 3 && upFrame[button] == Time.frameCount; }
		public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static bool mousePresent { get { return true; } }

		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch (int index) { throw new ArgumentException ("Index out of bounds."); }
		public static bool multiTouchEnabled { get; set; } = true;
	}
}
