// Stand-in for UnityEngine.SceneManagement: scenes are built by EngineHost.SceneBuilder (the Player's builders).
namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		readonly string sceneName;
		internal Scene (string name) { sceneName = name; }
		public string name { get { return sceneName ?? ""; } }
		public GameObject[] GetRootGameObjects () { return EngineHost.SceneRoots ().ToArray (); }
	}

	public partial class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene (EngineHost.activeScene); }

		// The old scene goes (but not prefabs) at the end of this frame and the builder makes the new one.
		public static void LoadScene (string sceneName) { EngineHost.RequestScene (sceneName, null); }

		// Progress rises to 0.9 over three frames, then the scene loads at the end of the next frame and isDone.
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation op = new AsyncOperation ();
			EngineHost.RequestScene (sceneName, op);
			return op;
		}
	}
}
