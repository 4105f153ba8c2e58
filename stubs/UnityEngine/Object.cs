// Stand-in for UnityEngine.Object: identity (destroyed objects compare equal to null), Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public partial class Object
	{
		static int nextId;
		internal readonly int instanceId = --nextId;
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }
		public int GetInstanceID () { return instanceId; }
		public override string ToString () { return (destroyed ? "null" : name) + " (" + GetType ().FullName + ")"; }
		public override int GetHashCode () { return instanceId; }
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
			if (IsNull (obj)) return;
			EngineHost.QueueDestroy (obj, t);
		}
		public static void DestroyImmediate (Object obj) { if (!IsNull (obj)) EngineHost.DestroyNow (obj); }
		public static void DestroyImmediate (Object obj, bool allowDestroyingAssets) { DestroyImmediate (obj); }
		public static void DontDestroyOnLoad (Object target)
		{
			if (IsNull (target)) return;
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			go.transform.root.gameObject.dontDestroy = true;
		}

		public static Object Instantiate (Object original) { return EngineHost.Clone (original, null, EngineHost.Place.KeepWorld, default (Vector3), default (Quaternion)); }
		public static Object Instantiate (Object original, Transform parent) { return Instantiate (original, parent, false); }
		public static Object Instantiate (Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return EngineHost.Clone (original, parent, instantiateInWorldSpace ? EngineHost.Place.KeepWorld : EngineHost.Place.KeepLocal, default (Vector3), default (Quaternion));
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone (original, null, EngineHost.Place.Given, position, rotation); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineHost.Clone (original, parent, EngineHost.Place.Given, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Instantiate ((Object)original, parent, false); }
		public static T Instantiate<T> (T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate ((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate ((Object)original, position, rotation); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate ((Object)original, position, rotation, parent); }

		// Only components of active, live scene objects are found (as Unity).
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T), false); }
		public static T FindObjectOfType<T> (bool includeInactive) where T : Object { return (T)FindObjectOfType (typeof (T), includeInactive); }
		public static Object FindObjectOfType (Type type) { return FindObjectOfType (type, false); }
		public static Object FindObjectOfType (Type type, bool includeInactive)
		{
			foreach (Object o in EngineHost.FindAll (type, includeInactive)) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T> () where T : Object { return FindObjectsOfType<T> (false); }
		public static T[] FindObjectsOfType<T> (bool includeInactive) where T : Object
		{
			List<T> list = new List<T> ();
			foreach (Object o in EngineHost.FindAll (typeof (T), includeInactive)) list.Add ((T)o);
			return list.ToArray ();
		}
		public static Object[] FindObjectsOfType (Type type) { return new List<Object> (EngineHost.FindAll (type, false)).ToArray (); }
		public static T FindFirstObjectByType<T> () where T : Object { return FindObjectOfType<T> (); }
		public static T FindAnyObjectByType<T> () where T : Object { return FindObjectOfType<T> (); }
	}

	public partial class MissingReferenceException : Exception
	{
		public MissingReferenceException (string message) : base (message) { }
	}

	public partial class UnityException : Exception
	{
		public UnityException () { }
		public UnityException (string message) : base (message) { }
	}
}
