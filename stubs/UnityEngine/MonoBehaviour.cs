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
		[NonSerialized] internal Action updateCall, lateUpdateCall;
		[NonSerialized] internal List<Coroutine> ownCoroutines;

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
		// Stops the coroutine started with this very enumerator (a new one from the same method is another routine).
		public void StopCoroutine (IEnumerator routine)
		{
			if (ownCoroutines == null || routine == null) return;
			foreach (Coroutine c in ownCoroutines.ToArray ()) if (c.routine == routine) c.done = true;
		}

		// Invoke timers run on the simulated clock.
		public void Invoke (string methodName, float time) { EngineHost.AddInvoke (this, methodName, time); }
		public void CancelInvoke (string methodName) { EngineHost.CancelInvoke (this, methodName); }
	}
}
