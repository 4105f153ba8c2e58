// Stand-in for UnityEngine.GameObject: name, tag, activation, components (blank engine components stand in for missing art), Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public partial class GameObject : Object
	{
		internal Transform tr;
		internal readonly List<Component> comps = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool activeCache;
		internal bool isPrefab;
		internal bool dontDestroy;
		string tagValue = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, false, false) { }
		public GameObject (string name, params Type[] components) : this (name, false, false)
		{
			if (components != null) foreach (Type t in components) AddComponent (t);
		}
		internal GameObject (string name, bool prefab, bool rect)
		{
			isPrefab = prefab;
			base.name = name ?? "";
			tr = rect ? new RectTransform () : new Transform ();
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
		public bool isStatic { get; set; }
		public Scene scene { get { return SceneManager.GetActiveScene (); } }
		public bool CompareTag (string t) { return tagValue == t; }

		public void SetActive (bool value)
		{
			CheckAlive ();
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			EngineHost.RefreshActive (this);
		}

		internal void CheckAlive ()
		{
			if (destroyed) throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}

		// ---- components ----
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
			if (EngineHost.AutoAdds (typeof (T))) return (T)(object)AddComponent (typeof (T));
			return default (T);
		}
		public Component GetComponent (Type type)
		{
			CheckAlive ();
			foreach (Component c in comps) if (type.IsInstanceOfType (c)) return c;
			if (EngineHost.AutoAdds (type)) return AddComponent (type);
			return null;
		}
		public Component GetComponent (string type)
		{
			CheckAlive ();
			foreach (Component c in comps) if (c.GetType ().Name == type || c.GetType ().FullName == type) return c;
			return null;
		}
		public bool TryGetComponent<T> (out T component)
		{
			component = default (T);
			foreach (Component c in comps) if (c is T) { component = (T)(object)c; return true; }
			return false;
		}
		public T[] GetComponents<T> ()
		{
			List<T> list = new List<T> ();
			foreach (Component c in comps) if (c is T) list.Add ((T)(object)c);
			return list.ToArray ();
		}
		public Component[] GetComponents (Type type)
		{
			List<Component> list = new List<Component> ();
			foreach (Component c in comps) if (type.IsInstanceOfType (c)) list.Add (c);
			return list.ToArray ();
		}

		// Searches this object and its children (active ones unless includeInactive), depth first.
		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive)
		{
			CheckAlive ();
			object found = EngineHost.FindInChildren (this, typeof (T), includeInactive);
			if (found != null) return (T)found;
			if (EngineHost.AutoAdds (typeof (T))) return (T)(object)AddComponent (typeof (T));
			return default (T);
		}
		public Component GetComponentInChildren (Type type) { return GetComponentInChildren (type, false); }
		public Component GetComponentInChildren (Type type, bool includeInactive)
		{
			CheckAlive ();
			object found = EngineHost.FindInChildren (this, type, includeInactive);
			if (found != null) return (Component)found;
			if (EngineHost.AutoAdds (type)) return AddComponent (type);
			return null;
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> list = new List<T> ();
			EngineHost.CollectInChildren (this, includeInactive, c => { if (c is T) list.Add ((T)(object)c); });
			return list.ToArray ();
		}
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component> ();
			EngineHost.CollectInChildren (this, includeInactive, c => { if (type.IsInstanceOfType (c)) list.Add (c); });
			return list.ToArray ();
		}
		public T GetComponentInParent<T> () { return GetComponentInParent<T> (false); }
		public T GetComponentInParent<T> (bool includeInactive)
		{
			for (Transform t = tr; t != null; t = t.parentT) {
				if (!includeInactive && !EngineHost.ActiveForSearch (t.go)) continue;
				foreach (Component c in t.go.comps) if (c is T) return (T)(object)c;
			}
			return default (T);
		}
		public T[] GetComponentsInParent<T> (bool includeInactive = false)
		{
			List<T> list = new List<T> ();
			for (Transform t = tr; t != null; t = t.parentT) {
				if (!includeInactive && !EngineHost.ActiveForSearch (t.go)) continue;
				foreach (Component c in t.go.comps) if (c is T) list.Add ((T)(object)c);
			}
			return list.ToArray ();
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in comps.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) EngineHost.CallByName (mb, methodName, value);
			}
		}
		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			EngineHost.CollectInChildren (this, false, c => { if (c is MonoBehaviour) EngineHost.CallByName ((MonoBehaviour)c, methodName, parameter); });
		}

		// ---- finding ----
		// Active live objects only; "a/b" paths match parents by name, "/a" a root.
		public static GameObject Find (string name) { return EngineHost.FindByName (name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in EngineHost.Tagged (tag)) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) { return new List<GameObject> (EngineHost.Tagged (tag)).ToArray (); }
	}
}
