// Stand-in for UnityEngine.GameObject: name, tag, activation, components (blank engine components stand in for missing art), Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class GameObject : Object
	{
		internal Transform tr;
		internal readonly List<Component> comps = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool activeCache;
		internal bool isPrefab;
		string tagValue = "Untagged";

		public GameObject (string name) : this (name, false) { }
		internal GameObject (string name, bool prefab)
		{
			isPrefab = prefab;
			base.name = name ?? "";
			tr = new Transform ();
			tr.go = this;
			comps.Add (tr);
			EngineHost.Register (this);
			activeCache = !prefab;
		}

		public override string name
		{
			get { return base.name; }
			set { string old = base.name; base.name = value; if (!destroyed) EngineHost.Rename (this, old); }
		}
		public string tag
		{
			get { return tagValue; }
			set { string old = tagValue; tagValue = value ?? "Untagged"; if (!destroyed) EngineHost.Retag (this, old); }
		}
		public Transform transform { get { CheckAlive (); return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeCache; } }

		public void SetActive (bool value)
		{
			CheckAlive ();
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			EngineHost.RefreshActive (this);
		}

		// A destroyed object throws when used, as Unity does.
		internal void CheckAlive ()
		{
			if (destroyed) throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type componentType)
		{
			CheckAlive ();
			return EngineHost.AddComponent (this, componentType);
		}

		public T GetComponent<T> ()
		{
			CheckAlive ();
			foreach (Component c in comps) if (c is T) return (T)(object)c;
			return Blank<T> ();
		}
		public T[] GetComponents<T> ()
		{
			CheckAlive ();
			List<T> list = new List<T> ();
			foreach (Component c in comps) if (c is T) list.Add ((T)(object)c);
			return list.ToArray ();
		}

		// This object and its active children, depth first (inside a prefab asset its children count as active).
		public T GetComponentInChildren<T> ()
		{
			CheckAlive ();
			object found = EngineHost.FindInChildren (this, typeof (T));
			if (found != null) return (T)found;
			return Blank<T> ();
		}
		// Missing art: a blank engine component added here; nothing for a game class.
		T Blank<T> () { return EngineHost.AutoAdds (typeof (T)) ? (T)(object)AddComponent (typeof (T)) : default (T); }
		public T[] GetComponentsInChildren<T> ()
		{
			CheckAlive ();
			List<T> list = new List<T> ();
			EngineHost.CollectInChildren (this, c => { if (c is T) list.Add ((T)(object)c); });
			return list.ToArray ();
		}

		// Active live objects only; "a/b" paths match parents by name, "/a" a root.
		public static GameObject Find (string name) { return EngineHost.FindByName (name); }
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in EngineHost.Tagged (tag)) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) { return new List<GameObject> (EngineHost.Tagged (tag)).ToArray (); }
	}
}
