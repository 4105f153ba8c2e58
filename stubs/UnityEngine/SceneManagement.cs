// Stand-in for UnityEngine.SceneManagement: scenes are built by EngineHost.SceneBuilder (the Player's builders).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public partial struct Scene
	{
		readonly string sceneName;
		internal Scene (string name) { sceneName = name; }
		public string name { get { return sceneName ?? ""; } }
		public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
		public int buildIndex { get { return -1; } }
		public bool isLoaded { get { return !string.IsNullOrEmpty (sceneName); } }
		public bool IsValid () { return !string.IsNullOrEmpty (sceneName); }
		public int rootCount { get { return GetRootGameObjects ().Length; } }
		public GameObject[] GetRootGameObjects ()
		{
			List<GameObject> l = new List<GameObject> ();
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && g.transform.parent == null && !g.isPrefab && !g.dontDestroy) l.Add (g);
			return l.ToArray ();
		}
		public static bool operator == (Scene a, Scene b) { return a.name == b.name; }
		public static bool operator != (Scene a, Scene b) { return a.name != b.name; }
		public override bool Equals (object o) { return o is Scene && (Scene)o == this; }
		public override int GetHashCode () { return name.GetHashCode (); }
	}

	public partial class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static int sceneCount { get { return 1; } }
		public static Scene GetActiveScene () { return new Scene (EngineHost.activeScene); }

		// The old scene goes (but DontDestroyOnLoad objects) at the end of this frame and the builder makes the new one.
		public static void LoadScene (string sceneName) { EngineHost.RequestScene (sceneName, null); }
		public static void LoadScene (string sceneName, LoadSceneMode mode) { LoadScene (sceneName); }
		// Progress rises to 0.9 over three frames, then the scene loads at the end of the next frame and isDone.
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation op = new AsyncOperation ();
			EngineHost.RequestScene (sceneName, op);
			return op;
		}
		public static AsyncOperation LoadSceneAsync (string sceneName, LoadSceneMode mode) { return LoadSceneAsync (sceneName); }

		internal static void RaiseLoaded (string name)
		{
			if (sceneLoaded == null) return;
			try { sceneLoaded (new Scene (name), LoadSceneMode.Single); }
			catch (Exception e) { Debug.LogException (e); }
		}
		internal static void ClearHandlers () { sceneLoaded = null; }
	}
}
