// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages (called by EngineHost), coroutines, Invoke, print.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, enabledCalled, started, listed;
		[NonSerialized] internal EngineHost.BehaviourType info;
		[NonSerialized] internal Action updateCall, lateUpdateCall, fixedUpdateCall;
		[NonSerialized] internal List<Coroutine> ownCoroutines;

		public bool useGUILayout = true;

		public static void print (object message) { Debug.Log (message); }

		// Runs the routine at once up to its first yield (as Unity); refused on an inactive object.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException ("routine is null");
			if (destroyed || go == null || !go.activeCache) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + (go == null ? "" : go.name) + "' is inactive!");
				return null;
			}
			return EngineHost.StartCoroutine (this, routine);
		}
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			object r = EngineHost.CallByName (this, methodName, value);
			IEnumerator e = r as IEnumerator;
			if (e == null) { Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			Coroutine c = StartCoroutine (e);
			if (c != null) c.methodName = methodName;
			return c;
		}
		public void StopCoroutine (IEnumerator routine)
		{
			if (ownCoroutines == null || routine == null) return;
			foreach (Coroutine c in ownCoroutines.ToArray ()) if (c.routine == routine) c.Stop ();
		}
		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null && routine.owner == this) routine.Stop ();
		}
		public void StopCoroutine (string methodName)
		{
			if (ownCoroutines == null) return;
			foreach (Coroutine c in ownCoroutines.ToArray ()) if (c.methodName == methodName) c.Stop ();
		}
		public void StopAllCoroutines ()
		{
			if (ownCoroutines == null) return;
			foreach (Coroutine c in ownCoroutines.ToArray ()) c.Stop ();
			ownCoroutines.Clear ();
		}

		// Invoke timers run on the scaled simulated clock.
		public void Invoke (string methodName, float time) { EngineHost.AddInvoke (this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { EngineHost.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { EngineHost.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { EngineHost.CancelInvoke (this, methodName); }
		public bool IsInvoking () { return EngineHost.IsInvoking (this, null); }
		public bool IsInvoking (string methodName) { return EngineHost.IsInvoking (this, methodName); }
	}
}
