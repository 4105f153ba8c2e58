// Stand-in for UnityEngine.Object: identity (destroyed objects compare equal to null), Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }
		public override string ToString () { return (destroyed ? "null" : name) + " (" + GetType ().FullName + ")"; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override bool Equals (object other)
		{
			Object o = other as Object;
			if (other != null && o == null) return false;
			return this == o;
		}

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object exists) { return !IsNull (exists); }
		public static bool operator == (Object x, Object y)
		{
			bool xn = IsNull (x), yn = IsNull (y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals (x, y);
		}
		public static bool operator != (Object x, Object y) { return !(x == y); }

		// Destroy happens at the end of the frame (or t simulated seconds later).
		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t)
		{
			if (!IsNull (obj)) EngineHost.QueueDestroy (obj, t);
		}

		// A copy of the whole object ("X(Clone)"): components with their serialized fields, references inside re-pointed.
		public static T Instantiate<T> (T original) where T : Object { return (T)EngineHost.Clone (original, null, false, default (Vector3), default (Quaternion)); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)EngineHost.Clone (original, parent, false, default (Vector3), default (Quaternion)); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Clone (original, null, true, position, rotation); }

		// Only components of active, live scene objects are found (as Unity).
		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (Object o in EngineHost.FindAll (typeof (T))) return (T)o;
			return null;
		}
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> list = new List<T> ();
			foreach (Object o in EngineHost.FindAll (typeof (T))) list.Add ((T)o);
			return list.ToArray ();
		}
	}

	public partial class MissingReferenceException : Exception
	{
		public MissingReferenceException (string message) : base (message) { }
	}
}
