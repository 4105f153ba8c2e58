// Stand-in for UnityEngine.Component and Behaviour: a part attached to a GameObject.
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

		// Called once when attached, before any lifecycle call.
		internal virtual void OnAttached () { }

		public T GetComponent<T> () { CheckAlive (); return go.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { CheckAlive (); return go.GetComponentInChildren<T> (); }
		public T[] GetComponents<T> () { CheckAlive (); return go.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> () { CheckAlive (); return go.GetComponentsInChildren<T> (); }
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
	}
}
