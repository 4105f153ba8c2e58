// Stand-in for UnityEngine.Component and Behaviour: a part attached to a GameObject.
using System;

namespace UnityEngine
{
	public partial class Component : Object
	{
		internal GameObject go;

		// A destroyed component (or one on a destroyed object) throws, as Unity does.
		public GameObject gameObject { get { CheckAlive (); return go; } }
		public Transform transform { get { CheckAlive (); return go.tr; } }
		internal void CheckAlive ()
		{
			if (destroyed || go == null) throw new MissingReferenceException ("The object of type '" + GetType ().Name + "' has been destroyed but you are still trying to access it.");
		}
		public override string name
		{
			get { return go == null ? base.name : go.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag (string t) { return go.CompareTag (t); }

		// Called once when attached, before any lifecycle call.
		internal virtual void OnAttached () { }
		// Called on a copy made by Instantiate after its fields were copied from the original.
		internal virtual void OnCloned (Component original) { }

		public T GetComponent<T> () { CheckAlive (); return go.GetComponent<T> (); }
		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public Component GetComponent (string type) { return go.GetComponent (type); }
		public bool TryGetComponent<T> (out T component) { return go.TryGetComponent<T> (out component); }
		public T[] GetComponents<T> () { return go.GetComponents<T> (); }
		public Component[] GetComponents (Type type) { return go.GetComponents (type); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive) { return go.GetComponentInChildren<T> (includeInactive); }
		public Component GetComponentInChildren (Type type) { return go.GetComponentInChildren (type, false); }
		public Component GetComponentInChildren (Type type, bool includeInactive) { return go.GetComponentInChildren (type, includeInactive); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return go.GetComponentsInChildren<T> (includeInactive); }
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false) { return go.GetComponentsInChildren (type, includeInactive); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T> (false); }
		public T GetComponentInParent<T> (bool includeInactive) { return go.GetComponentInParent<T> (includeInactive); }
		public T[] GetComponentsInParent<T> (bool includeInactive = false) { return go.GetComponentsInParent<T> (includeInactive); }
		public void SendMessage (string methodName) { go.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage (methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { go.SendMessage (methodName, value, options); }
		public void BroadcastMessage (string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage (methodName, parameter, options); }
	}

	public partial class Behaviour : Component
	{
		internal bool enabledFlag = true;

		// Turning a MonoBehaviour on or off calls its OnEnable / OnDisable (when its object is active).
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !destroyed) EngineHost.EnabledChanged (mb);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeCache; } }
	}
}
