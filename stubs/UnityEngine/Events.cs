// Stand-in for UnityEngine.Events: UnityEvent / UnityAction (runtime listeners, called in the order added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	[Serializable]
	public abstract partial class UnityEventBase
	{
		internal readonly List<UnityAction> listeners = new List<UnityAction> ();
		public void RemoveAllListeners () { listeners.Clear (); }
	}

	[Serializable]
	public partial class UnityEvent : UnityEventBase
	{
		public UnityEvent () { }
		public void AddListener (UnityAction call) { if (call != null) listeners.Add (call); }
		public void Invoke () { foreach (UnityAction a in listeners.ToArray ()) a (); }
	}
}
