// Stand-in for UnityEngine renderers, materials, sprites, textures and the camera: they keep what is set and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		[NonSerialized] Material instanceMaterial;
		Material shared;
		[NonSerialized] MaterialPropertyBlock block;
		public bool isVisible { get { return enabled && go != null && go.activeCache; } }

		// Reading .material makes this renderer's own copy, as Unity does.
		public Material material
		{
			get
			{
				if (instanceMaterial == null) { instanceMaterial = shared != null ? new Material (shared) : new Material ((Shader)null); shared = instanceMaterial; }
				return instanceMaterial;
			}
			set { instanceMaterial = value; shared = value; }
		}
		public Material sharedMaterial { get { return shared; } set { shared = value; instanceMaterial = null; } }
		public Material[] materials { get { return new Material[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return new Material[] { shared }; } set { sharedMaterial = value != null && value.Length > 0 ? value[0] : null; } }
		public void SetPropertyBlock (MaterialPropertyBlock properties) { block = properties == null ? null : properties.Copy (); }
		public void GetPropertyBlock (MaterialPropertyBlock dest) { if (dest != null) dest.CopyFrom (block); }
		public bool HasPropertyBlock () { return block != null && !block.isEmpty; }
	}

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; } = Vector2.one;
	}

	public partial class MeshRenderer : Renderer { }

	public partial class MeshFilter : Component { public Mesh mesh { get; set; } public Mesh sharedMesh { get; set; } }

	public partial class Mesh : Object { }

	public partial class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public int positionCount { get { return points.Length; } set { Array.Resize (ref points, Math.Max (0, value)); } }
		public int numPositions { get { return positionCount; } set { positionCount = value; } }
		public bool useWorldSpace { get; set; } = true;
		public bool loop { get; set; }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition (int index) { return points[index]; }
		public void SetPositions (Vector3[] positions) { points = (Vector3[])positions.Clone (); }
		public int GetPositions (Vector3[] positions) { int n = Math.Min (positions.Length, points.Length); Array.Copy (points, positions, n); return n; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
		public void SetVertexCount (int count) { positionCount = count; }
		internal override void OnCloned (Component original) { points = (Vector3[])points.Clone (); }
	}

	public partial class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public bool emitting { get; set; } = true;
		public void Clear () { }
	}

	// A particle system plays for its duration (default 1 s) on the simulated clock.
	public partial class ParticleSystem : Component
	{
		[NonSerialized] double playedAt = -1;
		public float duration { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return playedAt >= 0 && (loop || Time.timeD - playedAt < duration); } }
		public bool isStopped { get { return !isPlaying; } }
		public int particleCount { get { return isPlaying ? 1 : 0; } }
		public void Play () { playedAt = Time.timeD; }
		public void Play (bool withChildren) { Play (); }
		public void Stop () { playedAt = -1; }
		public void Stop (bool withChildren) { Stop (); }
		public void Pause () { }
		public void Clear () { }
		public void Emit (int count) { if (playedAt < 0) playedAt = Time.timeD; }
		public void Simulate (float t) { }
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int> ();
		public Shader () { }
		public Shader (string name) { this.name = name; }
		public static int PropertyToID (string name)
		{
			int id;
			if (!ids.TryGetValue (name, out id)) { id = ids.Count + 1; ids[name] = id; }
			return id;
		}
		public static Shader Find (string name) { return new Shader (name); }
	}

	public partial class Material : Object
	{
		readonly Dictionary<int, object> values = new Dictionary<int, object> ();
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Material (Shader shader) { this.shader = shader; name = shader == null ? "Material" : shader.name; }
		public Material (Material source)
		{
			if (source == null) return;
			shader = source.shader; mainTexture = source.mainTexture; renderQueue = source.renderQueue; name = source.name;
			foreach (KeyValuePair<int, object> kv in source.values) values[kv.Key] = kv.Value;
		}
		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }
		public void SetColor (string name, Color value) { values[Shader.PropertyToID (name)] = value; }
		public void SetColor (int nameID, Color value) { values[nameID] = value; }
		public Color GetColor (string name) { return GetColor (Shader.PropertyToID (name)); }
		public Color GetColor (int nameID) { object v; return values.TryGetValue (nameID, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat (string name, float value) { values[Shader.PropertyToID (name)] = value; }
		public void SetFloat (int nameID, float value) { values[nameID] = value; }
		public float GetFloat (string name) { return GetFloat (Shader.PropertyToID (name)); }
		public float GetFloat (int nameID) { object v; return values.TryGetValue (nameID, out v) && v is float ? (float)v : 0f; }
		public void SetInt (string name, int value) { SetFloat (name, value); }
		public int GetInt (string name) { return (int)GetFloat (name); }
		public void SetTexture (string name, Texture value) { values[Shader.PropertyToID (name)] = value; }
		public bool HasProperty (string name) { return true; }
		public void EnableKeyword (string keyword) { }
		public void DisableKeyword (string keyword) { }
	}

	public sealed partial class MaterialPropertyBlock
	{
		readonly Dictionary<int, object> values = new Dictionary<int, object> ();
		public bool isEmpty { get { return values.Count == 0; } }
		public void Clear () { values.Clear (); }
		public void SetColor (int nameID, Color value) { values[nameID] = value; }
		public void SetColor (string name, Color value) { SetColor (Shader.PropertyToID (name), value); }
		public void SetFloat (int nameID, float value) { values[nameID] = value; }
		public void SetFloat (string name, float value) { SetFloat (Shader.PropertyToID (name), value); }
		public void SetInt (string name, int value) { SetFloat (name, value); }
		public Color GetColor (int nameID) { object v; return values.TryGetValue (nameID, out v) && v is Color ? (Color)v : Color.clear; }
		public Color GetColor (string name) { return GetColor (Shader.PropertyToID (name)); }
		public float GetFloat (int nameID) { object v; return values.TryGetValue (nameID, out v) && v is float ? (float)v : 0f; }
		public float GetFloat (string name) { return GetFloat (Shader.PropertyToID (name)); }
		internal MaterialPropertyBlock Copy () { MaterialPropertyBlock b = new MaterialPropertyBlock (); b.CopyFrom (this); return b; }
		internal void CopyFrom (MaterialPropertyBlock other)
		{
			values.Clear ();
			if (other != null) foreach (KeyValuePair<int, object> kv in other.values) values[kv.Key] = kv.Value;
		}
	}

	public partial class Texture : Object
	{
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
	}

	public partial class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
		public void Apply () { }
		public byte[] EncodeToPNG () { return new byte[0]; }
	}

	public partial class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; } = new Rect (0, 0, 1, 1);
		public float pixelsPerUnit { get; set; } = 100f;
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { Sprite s = new Sprite (); s.texture = texture; s.rect = rect; return s; }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { Sprite s = Create (texture, rect, pivot); s.pixelsPerUnit = pixelsPerUnit; return s; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	// An orthographic camera of size 5 over a 1080x1920 screen; ScreenToWorldPoint maps through it (rotation ignored).
	public partial class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = Color.black;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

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
		public static Camera current { get { return main; } }
		public static Camera[] allCameras
		{
			get { List<Camera> l = new List<Camera> (); foreach (Camera c in EngineHost.cameras) if (!c.destroyed && c.isActiveAndEnabled) l.Add (c); return l.ToArray (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize, w = h * aspect;
			return new Vector3 (p.x + (position.x / Screen.width * 2f - 1f) * w, p.y + (position.y / Screen.height * 2f - 1f) * h, p.z + position.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize, w = h * aspect;
			return new Vector3 (((position.x - p.x) / w + 1f) / 2f * Screen.width, ((position.y - p.y) / h + 1f) / 2f * Screen.height, position.z - p.z);
		}
		public Vector3 ScreenToViewportPoint (Vector3 position) { return new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z); }
		public Vector3 ViewportToWorldPoint (Vector3 position) { return ScreenToWorldPoint (new Vector3 (position.x * Screen.width, position.y * Screen.height, position.z)); }
		public Vector3 WorldToViewportPoint (Vector3 position) { Vector3 s = WorldToScreenPoint (position); return new Vector3 (s.x / Screen.width, s.y / Screen.height, s.z); }
	}
}
