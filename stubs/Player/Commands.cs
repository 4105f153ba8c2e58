// The player's typed commands: taps, long presses, keys, waits, and looks at the scene and the save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	static StringBuilder output = new StringBuilder ();

	// A new start of the app: engine reset, scenes registered, the scene "Initial" loaded, one frame.
	public static void Start ()
	{
		EngineHost.Reset ();
		Scenes.Register ();
		SceneManager.LoadScene ("Initial");
		EngineHost.Frame ();
	}

	// Runs one typed command, then about one simulated second of frames (wait runs its own);
	// returns what it printed, followed by the log lines the game wrote meanwhile.
	public static string Run (string line)
	{
		output.Clear ();
		int logStart = EngineHost.Log.Count;
		line = line.Trim ();
		int sp = line.IndexOf (' ');
		string verb = sp < 0 ? line : line.Substring (0, sp);
		string rest = sp < 0 ? "" : line.Substring (sp + 1).Trim ();
		bool frames = true;
		try {
			switch (verb) {
			case "call": Call (rest); break;
			case "click": Click (rest); break;
			case "hold": frames = Hold (rest); break;
			case "swipe": Swipe (rest); break;
			case "key": Key (rest); break;
			case "wait": frames = false; Wait (rest); break;
			case "show": Show (rest); break;
			case "prefs": Prefs (); break;
			case "scene": Print (SceneManager.GetActiveScene ().name); break;
			case "quit": frames = false; Application.Quit (); break;
			case "": frames = false; break;
			default: Print ("error: unknown command \"" + verb + "\" (call, click, hold, swipe, key, wait, show, prefs, scene, quit)"); frames = false; break;
			}
		} catch (Exception e) {
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Print ("Exception: " + e.GetType ().Name + ": " + e.Message);
			Print (e.StackTrace);
		}
		if (frames && !EngineHost.QuitRequested)
			EngineHost.Run (1f);
		if (EngineHost.QuitRequested)
			Print ("(the game quit)");
		StringBuilder all = new StringBuilder (output.ToString ());
		for (int i = logStart; i < EngineHost.Log.Count; i++)
			all.AppendLine (EngineHost.Log[i]);
		return all.ToString ();
	}

	static void Print (string s)
	{
		Console.WriteLine (s);
		output.AppendLine (s);
	}

	// call OBJECT Component.Method [arg]: the method by reflection, arg converted to its parameter.
	static void Call (string rest)
	{
		string[] w = Words (rest);
		for (int k = w.Length - 1; k >= 1; k--) {
			if (w[k].IndexOf ('.') < 0)
				continue;
			GameObject go = Resolve (string.Join (" ", w, 0, k));
			if (go == null)
				continue;
			string[] cm = w[k].Split (new char[] { '.' }, 2);
			string arg = k + 1 < w.Length ? string.Join (" ", w, k + 1, w.Length - k - 1) : null;
			Component comp = null;
			foreach (Component c in go.GetComponents<Component> ())
				if (c != null && c.GetType ().Name == cm[0])
					comp = c;
			if (comp == null) {
				Print ("error: " + Path (go) + " has no component " + cm[0]);
				return;
			}
			MethodInfo m = FindMethod (comp.GetType (), cm[1], arg == null ? 0 : 1);
			if (m == null) {
				Print ("error: " + cm[0] + " has no method " + cm[1] + (arg == null ? "()" : "(arg)"));
				return;
			}
			object[] args = arg == null ? new object[0] : new object[] { Convert (arg, m.GetParameters ()[0].ParameterType) };
			object result = m.Invoke (comp, args);
			if (result is IEnumerator && comp is MonoBehaviour)
				((MonoBehaviour)comp).StartCoroutine ((IEnumerator)result);
			else if (m.ReturnType != typeof (void))
				Print ("" + result);
			return;
		}
		Print ("error: no active object in \"" + rest + "\" followed by Component.Method");
	}

	static MethodInfo FindMethod (Type t, string name, int count)
	{
		for (; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.GetParameters ().Length == count)
					return m;
		return null;
	}

	static object Convert (string arg, Type t)
	{
		if (t == typeof (int))
			return int.Parse (arg, CultureInfo.InvariantCulture);
		if (t == typeof (float))
			return float.Parse (arg, CultureInfo.InvariantCulture);
		if (t == typeof (bool))
			return arg == "1" || arg.ToLowerInvariant () == "true";
		if (t == typeof (GameObject)) {
			GameObject go = Resolve (arg);
			if (go == null)
				throw new ArgumentException ("no active object \"" + arg + "\"");
			return go;
		}
		return arg;
	}

	// click OBJECT: its Button's onClick, as a tap (only an active, interactable, enabled button).
	static void Click (string rest)
	{
		GameObject go = Named (rest);
		if (go == null)
			return;
		if (!OnScreen (go)) {
			Print ("error: " + Path (go) + " is off the screen");
			return;
		}
		if (Blocked (go))
			return;
		Button[] b = go.GetComponents<Button> ();
		if (b.Length == 0) {
			Print ("error: " + Path (go) + " has no button");
			return;
		}
		if (!Tappable (b)) {
			Print (Path (go) + ": the button is not interactable");
			return;
		}
		b[0].onClick.Invoke ();
	}

	// hold OBJECT SECONDS: pointer down on the object (and mouse button 0 down), SECONDS of frames,
	// pointer up; then, as a press and release on a button is a click, its onClick if still interactable.
	static bool Hold (string rest)
	{
		string[] w = Words (rest);
		float seconds;
		if (w.Length < 2 || !float.TryParse (w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Print ("error: hold OBJECT SECONDS");
			return false;
		}
		GameObject go = Named (string.Join (" ", w, 0, w.Length - 1));
		if (go == null)
			return false;
		if (Blocked (go))
			return false;
		PointerEventData data = new PointerEventData (null);
		EngineHost.MousePosition = go.transform.position;
		EngineHost.MouseButton (0, true);
		foreach (Component c in go.GetComponents<Component> ())
			if (c is IPointerDownHandler)
				((IPointerDownHandler)c).OnPointerDown (data);
		EngineHost.Run (seconds);
		EngineHost.MouseButton (0, false);
		if (go == null || !go.activeInHierarchy)
			return true;
		foreach (Component c in go.GetComponents<Component> ())
			if (c is IPointerUpHandler)
				((IPointerUpHandler)c).OnPointerUp (data);
		Button[] b = go.GetComponents<Button> ();
		if (Tappable (b))
			b[0].onClick.Invoke ();
		return true;
	}

	// swipe X1 X2: mouse button 0 down at screen point (X1, 0), one frame, then up at (X2, 0).
	static void Swipe (string rest)
	{
		string[] w = Words (rest);
		float x1, x2;
		if (w.Length != 2 || !float.TryParse (w[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x1)
			|| !float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x2)) {
			Print ("error: swipe X1 X2");
			return;
		}
		EngineHost.MousePosition = new Vector3 (x1, 0f, 0f);
		EngineHost.MouseButton (0, true);
		EngineHost.Frame ();
		EngineHost.MousePosition = new Vector3 (x2, 0f, 0f);
		EngineHost.MouseButton (0, false);
	}

	// An object's first Button takes taps while interactable and enabled.
	static bool Tappable (Button[] b)
	{
		return b.Length > 0 && b[0].interactable && b[0].enabled;
	}

	// key NAME [FRAMES]: the key held down for FRAMES frames (1 if not given).
	static void Key (string rest)
	{
		string[] w = Words (rest);
		int frames = 1;
		if (w.Length == 0 || w.Length > 2 || (w.Length == 2 && (!int.TryParse (w[1], out frames) || frames < 1))) {
			Print ("error: key NAME [FRAMES]");
			return;
		}
		EngineHost.PressKey (w[0], frames);
	}

	static void Wait (string rest)
	{
		float s;
		if (!float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) {
			Print ("error: wait SECONDS");
			return;
		}
		EngineHost.Run (s);
	}

	// show: every active object with a non-empty Text, as "path: text"; show OBJECT: its active subtree.
	static void Show (string rest)
	{
		if (rest.Length == 0) {
			foreach (GameObject go in ActiveObjects ()) {
				Text[] t = go.GetComponents<Text> ();
				bool tap = Tappable (go.GetComponents<Button> ()) && OnScreen (go);
				if (t.Length > 0 && !string.IsNullOrEmpty (t[0].text))
					Print (Path (go) + ": " + t[0].text + (tap ? " [tap]" : ""));
				else if (tap)
					Print (Path (go) + " [tap]");
			}
			return;
		}
		GameObject root = Named (rest);
		if (root != null)
			ShowTree (root);
	}

	static void ShowTree (GameObject go)
	{
		if (!go.activeInHierarchy)
			return;
		Text[] t = go.GetComponents<Text> ();
		Button[] b = go.GetComponents<Button> ();
		bool off = b.Length > 0 && !Tappable (b);
		AudioSource[] a = go.GetComponents<AudioSource> ();
		string sound = a.Length > 0 && a[0].isPlaying ? " (playing " + a[0].clip.name + ")" : "";
		Print (Path (go) + (t.Length > 0 ? ": " + t[0].text : "") + (off ? " (not interactable)" : "") + sound);
		for (int i = 0; i < go.transform.childCount; i++)
			ShowTree (go.transform.GetChild (i).gameObject);
	}

	static void Prefs ()
	{
		foreach (string k in PlayerPrefs.Keys ())
			Print (k + "=" + ValueText (k));
	}

	// A saved value as text, whatever its type (string, int or float).
	static string ValueText (string key)
	{
		string s = PlayerPrefs.GetString (key, null);
		if (s != null)
			return s;
		int i = PlayerPrefs.GetInt (key, int.MinValue);
		if (i != int.MinValue || PlayerPrefs.GetInt (key, 0) == int.MinValue)
			return i.ToString (CultureInfo.InvariantCulture);
		return PlayerPrefs.GetFloat (key).ToString (CultureInfo.InvariantCulture);
	}

	static string[] Words (string s)
	{
		return s.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
	}

	// The object a typed name means: an active object with that name, or with a path ending in it
	// ("Parent/Child"); the first one on the screen in scene order, else the first one off it.
	static GameObject Resolve (string name)
	{
		name = name.Trim ();
		if (name.Length == 0)
			return null;
		GameObject off = null;
		foreach (GameObject go in ActiveObjects ()) {
			if (go.name != name && (name.IndexOf ('/') < 0 || !("/" + Path (go)).EndsWith ("/" + name)))
				continue;
			if (OnScreen (go))
				return go;
			if (off == null)
				off = go;
		}
		return off;
	}

	// Resolve, or an error when no active object has that name.
	static GameObject Named (string name)
	{
		GameObject go = Resolve (name);
		if (go == null)
			Print ("error: no active object \"" + name + "\"");
		return go;
	}

	// A tap on an object under an active blocker's canvas lands on the blocker instead.
	static bool Blocked (GameObject go)
	{
		foreach (GameObject b in Scenes.Blockers)
			if (b != null && b.activeInHierarchy && !Path (go).StartsWith (Path (b.transform.parent.gameObject) + "/")) {
				Print ("error: " + Path (b) + " covers the screen");
				return true;
			}
		return false;
	}

	// What the camera sees: a tap reaches only objects inside this box (cards waiting in the deck sit below it).
	static bool OnScreen (GameObject go)
	{
		Vector3 p = go.transform.position;
		return Mathf.Abs (p.x) < 9f && Mathf.Abs (p.y) < 9f;
	}

	static string Path (GameObject go)
	{
		string p = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			p = t.name + "/" + p;
		return p;
	}

	// Every active object of the scene, parents before their children, in scene order.
	static List<GameObject> ActiveObjects ()
	{
		List<GameObject> all = new List<GameObject> ();
		foreach (GameObject root in SceneManager.GetActiveScene ().GetRootGameObjects ())
			AddActive (root, all);
		return all;
	}

	static void AddActive (GameObject go, List<GameObject> all)
	{
		if (go == null || !go.activeSelf)
			return;
		all.Add (go);
		for (int i = 0; i < go.transform.childCount; i++)
			AddActive (go.transform.GetChild (i).gameObject, all);
	}
}
