// Stand-in for UnityEngine Resources, TextAsset, ScriptableObject, Font, Canvas, CanvasGroup, CanvasRenderer.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public partial class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset () : this ("") { }
		public TextAsset (string text) { data = System.Text.Encoding.UTF8.GetBytes (text ?? ""); }
		internal TextAsset (byte[] bytes) { data = bytes; }
		public string text { get { return System.Text.Encoding.UTF8.GetString (data).TrimStart ('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
		public override string ToString () { return text; }
	}

	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject { return (T)CreateInstance (typeof (T)); }
		public static ScriptableObject CreateInstance (Type type) { return (ScriptableObject)Activator.CreateInstance (type, true); }
	}

	public partial class Font : Object
	{
		public Font () { }
		public Font (string name) { this.name = name; }
	}

	public partial class Resources
	{
		// TextAssets come from the game's embedded resources (src/Resources/<path>.<ext>); other engine assets load blank.
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static Object Load (string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof (TextAsset) || systemTypeInstance == typeof (Object)) {
				byte[] bytes = FindEmbedded (path);
				if (bytes != null) { TextAsset t = new TextAsset (bytes); t.name = Path.GetFileName (path); return t; }
				return null;
			}
			if (systemTypeInstance.Assembly == typeof (Object).Assembly && !systemTypeInstance.IsAbstract
				&& !typeof (Component).IsAssignableFrom (systemTypeInstance) && systemTypeInstance != typeof (GameObject)
				&& systemTypeInstance.GetConstructor (Type.EmptyTypes) != null) {
				Object o = (Object)Activator.CreateInstance (systemTypeInstance);
				o.name = Path.GetFileName (path);
				return o;
			}
			return null;
		}
		public static T[] LoadAll<T> (string path) where T : Object { return new T[0]; }
		public static AsyncOperation UnloadUnusedAssets () { AsyncOperation op = new AsyncOperation (); op.Finish (); return op; }

		static byte[] FindEmbedded (string path)
		{
			string want = ".Resources." + path.Replace ('/', '.').Replace ('\\', '.');
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (a.IsDynamic) continue;
				string[] names;
				try { names = a.GetManifestResourceNames (); } catch { continue; }
				foreach (string n in names) {
					string noExt = Path.GetExtension (n).Length > 0 ? n.Substring (0, n.Length - Path.GetExtension (n).Length) : n;
					if (noExt.EndsWith (want, StringComparison.Ordinal) || n.EndsWith (want, StringComparison.Ordinal)) {
						using (Stream s = a.GetManifestResourceStream (n)) {
							MemoryStream m = new MemoryStream ();
							s.CopyTo (m);
							return m.ToArray ();
						}
					}
				}
			}
			return null;
		}
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public partial class Canvas : Behaviour
	{
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public float planeDistance { get; set; } = 100f;
		public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas> () == null; } }
		public static void ForceUpdateCanvases () { }
	}

	public partial class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public partial class CanvasRenderer : Component
	{
		float alphaValue = 1f;
		Color colorValue = Color.white;
		public void SetAlpha (float alpha) { alphaValue = alpha; }
		public float GetAlpha () { return alphaValue; }
		public void SetColor (Color color) { colorValue = color; }
		public Color GetColor () { return colorValue; }
		public bool cull { get; set; }
	}
}
