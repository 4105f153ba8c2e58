// Stand-in for UnityEngine renderers, property blocks and the camera: they keep what is set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		[NonSerialized] internal MaterialPropertyBlock block;   // a copy, as Unity keeps its own
		Material shared;
		[NonSerialized] bool ownMaterial;
		// Reading .material gives this renderer its own copy of the shared material, as Unity does.
		public Material material
		{
			get
			{
				if (!ownMaterial) { shared = shared == null ? new Material () : new Material (shared); ownMaterial = true; }
				return shared;
			}
			set { shared = value; ownMaterial = true; }
		}
		public void SetPropertyBlock (MaterialPropertyBlock properties) { block = properties == null ? null : properties.Copy (); }
	}

	public partial class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public partial class MeshRenderer : Renderer { }

	public partial class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
	}

	public partial class Shader
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int> ();
		public static int PropertyToID (string name)
		{
			int id;
			if (!ids.TryGetValue (name, out id)) { id = ids.Count + 1; ids[name] = id; }
			return id;
		}
	}

	public partial class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Material () { }
		public Material (Material source) { if (source != null) { color = source.color; name = source.name; } }
	}

	public sealed partial class MaterialPropertyBlock
	{
		readonly Dictionary<int, object> values = new Dictionary<int, object> ();
		public void SetColor (int nameID, Color value) { values[nameID] = value; }
		public void SetFloat (int nameID, float value) { values[nameID] = value; }
		internal MaterialPropertyBlock Copy ()
		{
			MaterialPropertyBlock b = new MaterialPropertyBlock ();
			foreach (KeyValuePair<int, object> kv in values) b.values[kv.Key] = kv.Value;
			return b;
		}
	}

	// An orthographic camera of size 5 over a 1080x1920 screen; ScreenToWorldPoint maps through it (rotation ignored).
	public partial class Camera : Behaviour
	{
		const float size = 5f, width = 1080f, height = 1920f;

		internal override void OnAttached () { EngineHost.cameras.Add (this); }

		// The first enabled, active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in EngineHost.cameras)
					if (!c.destroyed && c.enabledFlag && c.go.activeCache && c.go.tag == "MainCamera") return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 p = transform.position;
			float w = size * width / height;
			return new Vector3 (p.x + (position.x / width * 2f - 1f) * w, p.y + (position.y / height * 2f - 1f) * size, p.z + position.z);
		}
	}
}
