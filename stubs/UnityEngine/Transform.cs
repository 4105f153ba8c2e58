// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and plain-number position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value.normalized; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		// World values go through the parents' position, rotation and scale.
		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint (lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value.normalized : Quaternion.Inverse (parentT.rotation) * value.normalized; }
		}
		/// <summary>
		/// This stub keeps lossyScale internal, while Unity's Transform.lossyScale is public.
		/// </summary>
		internal Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale (parentT.lossyScale, ls); } }

		internal Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = lr * Vector3.Scale (ls, p) + lp;
			return parentT == null ? local : parentT.TransformPoint (local);
		}
		internal Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 inParent = parentT == null ? p : parentT.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (lr) * (inParent - lp);
			return new Vector3 (Div (v.x, ls.x), Div (v.y, ls.y), Div (v.z, ls.z));
		}
		static float Div (float a, float b) { return b == 0f ? 0f : a / b; }

		// Setting parent keeps the world position, rotation and scale, as SetParent(p) does.
		public Transform parent { get { return parentT; } set { SetParent (value); } }
		public void SetParent (Transform p)
		{
			if ((object)p == (object)parentT) return;
			for (Transform t = p; t != null; t = t.parentT)
				if (t == this) { Debug.LogError ("Can't make " + name + " a child of its own descendant " + p.name); return; }
			Vector3 wp = position, wsc = lossyScale;
			Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove (this);
			parentT = p;
			if (p != null) p.children.Add (this);
			position = wp;
			rotation = wr;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			ls = new Vector3 (ps.x == 0 ? ls.x : wsc.x / ps.x, ps.y == 0 ? ls.y : wsc.y / ps.y, ps.z == 0 ? ls.z : wsc.z / ps.z);
			EngineHost.RefreshActive (go);
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An out-of-range index throws the list's ArgumentOutOfRangeException in this stub, where
		/// Unity throws a UnityException.
		/// </summary>
		public Transform GetChild (int index) { return children[index]; }

		// Finds a child by name (a path "a/b" goes down through children); inactive children too.
		public Transform Find (string n)
		{
			if (n == null) return null;
			Transform cur = this;
			foreach (string part in n.Split ('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.children) if (c.go.name == part) { next = c; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}

		public void SetAsLastSibling ()
		{
			// This stub leaves a root transform where it is, while Unity moves a root object to
			// the end of the scene's root order.
			if (parentT == null) return;
			parentT.children.Remove (this);
			parentT.children.Add (this);
		}

		// Translate and Rotate work in the object's own axes (Space.Self, Unity's default).
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 eulers) { localRotation = lr * Quaternion.Euler (eulers.x, eulers.y, eulers.z); }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = lr * Quaternion.Euler (xAngle, yAngle, zAngle); }
	}

	public partial class RectTransform : Transform { }
}
