// Stand-in for UnityEngine.Input: keys and mouse buttons fed by EngineHost.PressKey / MouseButton, frame by frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Input
	{
		static readonly Dictionary<string, int> heldKeys = new Dictionary<string, int> ();
		static readonly HashSet<string> down = new HashSet<string> (), wasDown = new HashSet<string> ();
		static readonly Queue<KeyValuePair<int, bool>> mouseQueue = new Queue<KeyValuePair<int, bool>> ();
		static readonly int[] downFrame = { -1, -1, -1 }, upFrame = { -1, -1, -1 };

		internal static void QueueKey (string name, int frames) { heldKeys[Norm (name)] = frames; }
		internal static void QueueMouse (int button, bool isDown) { mouseQueue.Enqueue (new KeyValuePair<int, bool> (button, isDown)); }

		// A queued key is down (GetKey) for its frames, GetKeyDown on the first; each button takes one queued change per frame.
		internal static void NextFrame ()
		{
			wasDown.Clear ();
			wasDown.UnionWith (down);
			down.Clear ();
			foreach (string k in new List<string> (heldKeys.Keys)) {
				down.Add (k);
				if (--heldKeys[k] <= 0) heldKeys.Remove (k);
			}
			int n = mouseQueue.Count;
			if (n == 0) return;
			bool[] changed = new bool[3];
			for (int i = 0; i < n; i++) {
				KeyValuePair<int, bool> e = mouseQueue.Dequeue ();
				int b = e.Key;
				if (b < 0 || b > 2) continue;
				if (changed[b]) { mouseQueue.Enqueue (e); continue; }
				changed[b] = true;
				if (e.Value) downFrame[b] = Time.frameCount; else upFrame[b] = Time.frameCount;
			}
		}

		internal static void ResetInput ()
		{
			heldKeys.Clear (); down.Clear (); wasDown.Clear (); mouseQueue.Clear ();
			for (int i = 0; i < 3; i++) { downFrame[i] = -1; upFrame[i] = -1; }
		}

		static string Norm (string name) { return (name ?? "").Trim ().ToLowerInvariant (); }

		/// <summary>
		/// Any name is accepted here and matched after trimming and lowercasing; Unity throws an
		/// ArgumentException for a name that is not a known key.
		/// </summary>
		public static bool GetKey (string name) { return down.Contains (Norm (name)); }
		public static bool GetKeyDown (string name) { return GetKey (name) && !wasDown.Contains (Norm (name)); }
		public static bool GetMouseButtonDown (int button) { return ThisFrame (downFrame, button); }
		public static bool GetMouseButtonUp (int button) { return ThisFrame (upFrame, button); }
		static bool ThisFrame (int[] frames, int button) { return button >= 0 && button < 3 && frames[button] == Time.frameCount; }
		public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
	}
}
