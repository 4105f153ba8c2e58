// Stand-in for UnityEngine.Events: UnityEvent / UnityAction (runtime listeners, called in the order added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2> (T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract partial class UnityEventBase
	{
		internal readonly List<Delegate> listeners = new List<Delegate> ();
		public void RemoveAllListeners () { listeners.Clear (); }
		public int GetPersistentEventCount () { return 0; }
		// Stand-in extra: how many runtime listeners are attached.
		public int ListenerCount { get { return listeners.Count; } }
		protected void AddDelegate (Delegate d) { if (d != null) listeners.Add (d); }
		protected void RemoveDelegate (Delegate d) { int i = listeners.LastIndexOf (d); if (i >= 0) listeners.RemoveAt (i); }
		protected Delegate[] Snapshot () { return listeners.ToArray (); }
	}

	[Serializable]
	public partial class UnityEvent : UnityEventBase
	{
		public UnityEvent () { }
		public void AddListener (UnityAction call) { AddDelegate (call); }
		public void RemoveListener (UnityAction call) { RemoveDelegate (call); }
		public void Invoke () { foreach (Delegate d in Snapshot ()) ((UnityAction)d) (); }
	}

	[Serializable]
	public partial class UnityEvent<T0> : UnityEventBase
	{
		public UnityEvent () { }
		public void AddListener (UnityAction<T0> call) { AddDelegate (call); }
		public void RemoveListener (UnityAction<T0> call) { RemoveDelegate (call); }
		public void Invoke (T0 arg0) { foreach (Delegate d in Snapshot ()) ((UnityAction<T0>)d) (arg0); }
	}

	[Serializable]
	public partial class UnityEvent<T0, T1> : UnityEventBase
	{
		public UnityEvent () { }
		public void AddListener (UnityAction<T0, T1> call) { AddDelegate (call); }
		public void RemoveListener (UnityAction<T0, T1> call) { RemoveDelegate (call); }
		public void Invoke (T0 arg0, T1 arg1) { foreach (Delegate d in Snapshot ()) ((UnityAction<T0, T1>)d) (arg0, arg1); }
	}
}
