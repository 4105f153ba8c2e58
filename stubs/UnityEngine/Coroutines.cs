// Stand-in for UnityEngine's coroutine types: Coroutine, YieldInstruction, WaitFor*, WaitUntil, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		internal object waitOn;        // the yielded value being waited for
		internal int readyFrame;       // earliest frame it may resume
		internal double resumeTime;    // for WaitForSeconds
		internal bool endOfFrame;
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }

	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext () { return keepWaiting; }
		public virtual void Reset () { }
	}

	// Waits on the simulated clock (never scaled here), counted from the first check (the yield).
	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double until = -1;
		readonly float waitTime;
		public WaitForSecondsRealtime (float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Time.timeD + waitTime;
				// The 1e-6 slack ends the wait on a frame whose simulated time lands on the target
				// despite float rounding, while Unity compares realtimeSinceStartup with a plain
				// less-than.
				if (Time.timeD + 1e-6 >= until) { until = -1; return false; }
				return true;
			}
		}
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil (Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate (); } }
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal bool doneFlag;
		internal float progressValue;
		internal string sceneName;
		internal int framesRun;
		public bool isDone { get { return doneFlag; } }
		public float progress { get { return progressValue; } }
	}
}
