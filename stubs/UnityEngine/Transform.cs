// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and plain-number position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public partial class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		public bool hasChanged { get; set; }

		public Vector3 localPosition { get { return lp; } set { lp = value; hasChanged = true; } }
		public Quaternion localRotation { get { return lr; } set { lr = value.normalized; hasChanged = true; } }
		public Vector3 localScale { get { return ls; } set { ls = value; hasChanged = true; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint (lp); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value.normalized; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale (parentT.lossyScale, ls); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation (Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation (Vector3.up, value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }

		public void SetPositionAndRotation (Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }
		public void SetLocalPositionAndRotation (Vector3 localPosition, Quaternion localRotation) { this.localPosition = localPosition; this.localRotation = localRotation; }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 s = ls;
			Vector3 local = lr * new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z) + lp;
			return parentT == null ? local : parentT.TransformPoint (local);
		}
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint (new Vector3 (x, y, z)); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 inParent = parentT == null ? p : parentT.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (lr) * (inParent - lp);
			return new Vector3 (Div (v.x, ls.x), Div (v.y, ls.y), Div (v.z, ls.z));
		}
		public Vector3 InverseTransformPoint (float x, float y, float z) { return InverseTransformPoint (new Vector3 (x, y, z)); }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }
		public Vector3 TransformVector (Vector3 v)
		{
			Vector3 r = lr * Vector3.Scale (ls, v);
			return parentT == null ? r : parentT.TransformVector (r);
		}
		static float Div (float a, float b) { return b == 0f ? 0f : a / b; }

		// Setting parent keeps the world position, as SetParent(p) does.
		public Transform parent { get { return parentT; } set { SetParent (value, true); } }
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			if ((object)p == (object)parentT) return;
			for (Transform t = p; t != null; t = t.parentT)
				if (t == this) { Debug.LogError ("Can't make " + name + " a child of its own descendant " + p.name); return; }
			Vector3 wp = position; Quaternion wr = rotation; Vector3 wsc = lossyScale;
			bool oldDdol = root.go.dontDestroy;
			if (parentT != null) parentT.children.Remove (this);
			parentT = p;
			if (p != null) p.children.Add (this);
			else go.dontDestroy = oldDdol;
			if (worldPositionStays) {
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3 (ps.x == 0 ? ls.x : wsc.x / ps.x, ps.y == 0 ? ls.y : wsc.y / ps.y, ps.z == 0 ? ls.z : wsc.z / ps.z);
			}
			hasChanged = true;
			EngineHost.RefreshActive (go);
		}

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
		public void DetachChildren () { foreach (Transform c in children.ToArray ()) c.SetParent (null, true); }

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
		public Transform FindChild (string n) { return Find (n); }

		public int GetSiblingIndex () { return parentT == null ? 0 : parentT.children.IndexOf (this); }
		public void SetSiblingIndex (int index)
		{
			if (parentT == null) return;
			List<Transform> l = parentT.children;
			l.Remove (this);
			l.Insert (Math.Max (0, Math.Min (index, l.Count)), this);
		}
		public void SetAsLastSibling () { if (parentT != null) SetSiblingIndex (parentT.children.Count); }
		public void SetAsFirstSibling () { SetSiblingIndex (0); }

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World) position += translation;
			else position += TransformDirection (translation);
		}
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z), Space.Self); }
		public void Translate (float x, float y, float z, Space relativeTo) { Translate (new Vector3 (x, y, z), relativeTo); }
		public void Translate (Vector3 translation, Transform relativeTo)
		{
			if (relativeTo != null) position += relativeTo.TransformDirection (translation);
			else position += translation;
		}

		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion e = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self) localRotation = lr * e;
			else rotation = e * rotation;
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) { Rotate (new Vector3 (xAngle, yAngle, zAngle), Space.Self); }
		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate (new Vector3 (xAngle, yAngle, zAngle), relativeTo); }
		public void Rotate (Vector3 axis, float angle) { Rotate (axis, angle, Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			if (relativeTo == Space.Self) localRotation = lr * q;
			else rotation = q * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Transform target) { if (target != null) LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) { Vector3 d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation (d); }

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
	}

	public partial class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return new Vector2 (lp.x, lp.y); } set { lp = new Vector3 (value.x, value.y, lp.z); } }
		public Vector3 anchoredPosition3D { get { return lp; } set { lp = value; } }
		public Vector2 sizeDelta = new Vector2 (100f, 100f);
		public Vector2 anchorMin = new Vector2 (0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2 (0.5f, 0.5f);
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
		public Vector2 offsetMin, offsetMax;
		public Rect rect { get { return new Rect (-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
		public void SetSizeWithCurrentAnchors (Axis axis, float size)
		{
			if (axis == Axis.Horizontal) sizeDelta = new Vector2 (size, sizeDelta.y); else sizeDelta = new Vector2 (sizeDelta.x, size);
		}
		public void GetWorldCorners (Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = TransformPoint (new Vector3 (r.xMin, r.yMin, 0));
			fourCornersArray[1] = TransformPoint (new Vector3 (r.xMin, r.yMax, 0));
			fourCornersArray[2] = TransformPoint (new Vector3 (r.xMax, r.yMax, 0));
			fourCornersArray[3] = TransformPoint (new Vector3 (r.xMax, r.yMin, 0));
		}
		public enum Axis { Horizontal = 0, Vertical = 1 }
	}
}
