// Stand-in for the Spine runtime (Spine namespace): AnimationState with timed track entries, TrackEntry, Event.
using System;
using System.Collections.Generic;

namespace Spine
{
	// A Spine animation event (no animation here carries any).
	public partial class Event { }

	public partial class TrackEntry
	{
		internal TrackEntry next;
		internal float delayLeft;   // before an entry added to an empty track starts
		internal float startAt;     // track time of the previous entry at which this queued entry starts
		internal float trackTime;

		internal string name;
		internal bool loop;

		public event AnimationState.TrackEntryDelegate Complete;
		internal void FireComplete () { if (Complete != null) Complete (this); }
		public override string ToString () { return name; }
	}

	// Every animation lasts Duration simulated seconds. A finished non-looping entry stays current (holding its last
	// pose); a looping one fires Complete at the end of each pass. AddAnimation queues after one pass plus the delay.
	public partial class AnimationState
	{
		public delegate void TrackEntryDelegate (TrackEntry trackEntry);

		public const float Duration = 0.5f;
		readonly List<TrackEntry> tracks = new List<TrackEntry> ();

		void Grow (int index) { while (tracks.Count <= index) tracks.Add (null); }

		public TrackEntry SetAnimation (int track, string name, bool loop)
		{
			Grow (track);
			TrackEntry e = new TrackEntry { name = name, loop = loop };
			tracks[track] = e;
			return e;
		}

		public TrackEntry AddAnimation (int trackIndex, string animationName, bool loop, float delay)
		{
			Grow (trackIndex);
			TrackEntry e = new TrackEntry { name = animationName, loop = loop };
			TrackEntry last = tracks[trackIndex];
			if (last == null) {
				tracks[trackIndex] = e;
				e.delayLeft = Math.Max (0f, delay);
				return e;
			}
			while (last.next != null) last = last.next;
			float end;
			if (last != tracks[trackIndex]) end = Duration;
			else if (last.loop) end = ((float)Math.Floor (last.trackTime / Duration) + 1f) * Duration;
			else end = Math.Max (Duration, last.trackTime);
			e.startAt = end + Math.Max (0f, delay);
			last.next = e;
			return e;
		}

		// Advances every track by delta seconds, firing the entry's Complete as passes end; a queued entry takes over when due.
		internal void Update (float delta)
		{
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry e = tracks[i];
				float dt = delta;
				for (int guard = 0; e != null && guard < 100; guard++) {
					if (e.delayLeft > 0f) {
						if (dt <= e.delayLeft) { e.delayLeft -= dt; break; }
						dt -= e.delayLeft;
						e.delayLeft = 0f;
					}
					float before = e.trackTime, after = before + dt;
					TrackEntry nxt = e.next;
					float limit = nxt != null ? Math.Min (after, nxt.startAt) : after;
					e.trackTime = limit;
					int passes;
					if (e.loop) passes = (int)Math.Floor (limit / Duration + 1e-5) - (int)Math.Floor (before / Duration + 1e-5);
					else passes = before < Duration - 1e-5f && limit >= Duration - 1e-5f ? 1 : 0;
					for (int p = 0; p < passes; p++) {
						e.FireComplete ();
						if (tracks[i] != e) break;
					}
					if (tracks[i] != e || nxt == null || e.next != nxt || limit < nxt.startAt) break;
					// the queued entry takes over with the time left
					tracks[i] = nxt;
					e.next = null;
					dt = after - limit;
					e = nxt;
					if (dt <= 0f) break;
				}
			}
		}
	}
}
