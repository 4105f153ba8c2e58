// Stand-in for the Spine runtime (Spine namespace): AnimationState with timed track entries, TrackEntry, Event, Skeleton.
using System;
using System.Collections.Generic;

namespace Spine
{
	public partial class Animation
	{
		public string Name { get; private set; }
		public float Duration { get; set; }
		public Animation (string name, float duration) { Name = name; Duration = duration; }
		public override string ToString () { return Name; }
	}

	public partial class EventData
	{
		public string Name { get; private set; }
		public int Int { get; set; }
		public float Float { get; set; }
		public string String { get; set; }
		public EventData (string name) { Name = name; }
		public override string ToString () { return Name; }
	}

	public partial class Event
	{
		public EventData Data { get; private set; }
		public float Time { get; private set; }
		public int Int { get; set; }
		public float Float { get; set; }
		public string String { get; set; }
		public Event (float time, EventData data) { Time = time; Data = data; }
		public override string ToString () { return Data == null ? "" : Data.Name; }
	}

	public partial class TrackEntry
	{
		internal AnimationState state;
		internal TrackEntry next;
		internal float delayLeft;
		internal float startAt;   // track time of the previous entry at which this queued entry begins

		public Animation Animation { get; internal set; }
		public int TrackIndex { get; internal set; }
		public bool Loop { get; set; }
		public float Delay { get; set; }
		public float TrackTime { get; set; }
		public float TimeScale { get; set; } = 1f;
		public float Alpha { get; set; } = 1f;
		public float MixDuration { get; set; }
		public float AnimationStart { get; set; }
		public float AnimationEnd { get; set; }
		public float AnimationTime { get { float d = AnimationEnd - AnimationStart; return Loop && d > 0 ? AnimationStart + TrackTime % d : Math.Min (AnimationStart + TrackTime, AnimationEnd); } }
		public TrackEntry Next { get { return next; } }
		public bool IsComplete { get { return TrackTime >= AnimationEnd - AnimationStart; } }

		public event AnimationState.TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
		public event AnimationState.TrackEntryEventDelegate Event;

		internal void FireStart () { if (Start != null) Start (this); }
		internal void FireInterrupt () { if (Interrupt != null) Interrupt (this); }
		internal void FireEnd () { if (End != null) End (this); }
		internal void FireComplete () { if (Complete != null) Complete (this); }
		internal void FireEvent (Event e) { if (Event != null) Event (this, e); }
		public override string ToString () { return Animation == null ? "<none>" : Animation.Name; }
	}

	// Every animation lasts DefaultDuration simulated seconds. A finished non-looping entry stays current (holding its
	// last pose); a looping one fires Complete at the end of each pass. Queued entries start after one pass plus their delay.
	public partial class AnimationState
	{
		public delegate void TrackEntryDelegate (TrackEntry trackEntry);
		public delegate void TrackEntryEventDelegate (TrackEntry trackEntry, Event e);

		public static float DefaultDuration = 0.5f;
		readonly List<TrackEntry> tracks = new List<TrackEntry> ();
		public float TimeScale { get; set; } = 1f;
		public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
		public event TrackEntryEventDelegate Event;

		public TrackEntry[] Tracks { get { return tracks.ToArray (); } }

		TrackEntry NewEntry (int trackIndex, string animationName, bool loop)
		{
			TrackEntry e = new TrackEntry ();
			e.state = this;
			e.TrackIndex = trackIndex;
			e.Animation = new Animation (animationName, DefaultDuration);
			e.AnimationEnd = DefaultDuration;
			e.Loop = loop;
			return e;
		}

		void Grow (int index) { while (tracks.Count <= index) tracks.Add (null); }

		public TrackEntry SetAnimation (int track, string name, bool loop)
		{
			Grow (track);
			TrackEntry old = tracks[track];
			TrackEntry e = NewEntry (track, name, loop);
			tracks[track] = e;
			if (old != null) {
				old.FireInterrupt (); if (Interrupt != null) Interrupt (old);
				old.FireEnd (); if (End != null) End (old);
			}
			if (tracks[track] == e) { e.FireStart (); if (Start != null) Start (e); }
			return e;
		}
		public TrackEntry SetAnimation (int trackIndex, Animation animation, bool loop) { return SetAnimation (trackIndex, animation == null ? "" : animation.Name, loop); }

		public TrackEntry AddAnimation (int trackIndex, string animationName, bool loop, float delay)
		{
			Grow (trackIndex);
			TrackEntry e = NewEntry (trackIndex, animationName, loop);
			e.Delay = delay;
			TrackEntry last = tracks[trackIndex];
			if (last == null) {
				tracks[trackIndex] = e;
				e.delayLeft = Math.Max (0f, delay);
				e.FireStart (); if (Start != null) Start (e);
				return e;
			}
			while (last.next != null) last = last.next;
			float d = last.AnimationEnd - last.AnimationStart;
			float baseTime;
			if (last != tracks[trackIndex]) baseTime = d;
			else if (last.Loop && d > 0) baseTime = ((float)Math.Floor (last.TrackTime / d) + 1f) * d;
			else baseTime = Math.Max (d, last.TrackTime);
			e.startAt = baseTime + Math.Max (0f, delay);
			last.next = e;
			return e;
		}
		public TrackEntry AddAnimation (int trackIndex, Animation animation, bool loop, float delay) { return AddAnimation (trackIndex, animation == null ? "" : animation.Name, loop, delay); }

		public TrackEntry SetEmptyAnimation (int trackIndex, float mixDuration) { ClearTrack (trackIndex); return null; }
		public TrackEntry AddEmptyAnimation (int trackIndex, float mixDuration, float delay) { return null; }

		public TrackEntry GetCurrent (int trackIndex) { return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null; }

		public void ClearTracks () { for (int i = 0; i < tracks.Count; i++) ClearTrack (i); }
		public void ClearTrack (int trackIndex)
		{
			if (trackIndex < 0 || trackIndex >= tracks.Count) return;
			TrackEntry e = tracks[trackIndex];
			if (e == null) return;
			tracks[trackIndex] = null;
			e.FireEnd (); if (End != null) End (e);
		}

		// Advances every track by delta seconds, firing Complete (entry's, then the state's), End and Start as entries pass.
		public void Update (float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry e = tracks[i];
				float dt = delta;
				for (int guard = 0; e != null && guard < 100; guard++) {
					float step = dt * e.TimeScale;
					if (e.delayLeft > 0f) {
						if (step <= e.delayLeft) { e.delayLeft -= step; break; }
						step -= e.delayLeft;
						e.delayLeft = 0f;
					}
					float before = e.TrackTime, after = before + step;
					float d = e.AnimationEnd - e.AnimationStart;
					TrackEntry nxt = e.next;
					float limit = nxt != null ? Math.Min (after, nxt.startAt) : after;
					e.TrackTime = limit;
					if (d <= 0f) d = 1e-4f;
					int passes;
					if (e.Loop) passes = (int)Math.Floor (limit / d + 1e-5) - (int)Math.Floor (before / d + 1e-5);
					else passes = before < d - 1e-5f && limit >= d - 1e-5f ? 1 : 0;
					for (int p = 0; p < passes; p++) {
						e.FireComplete ();
						if (Complete != null) Complete (e);
						if (tracks[i] != e) break;
					}
					if (tracks[i] != e || nxt == null || e.next != nxt || limit < nxt.startAt) break;
					// the queued entry takes over, carrying over the remaining time
					tracks[i] = nxt;
					e.next = null;
					e.FireEnd (); if (End != null) End (e);
					if (tracks[i] != nxt) break;
					nxt.FireStart (); if (Start != null) Start (nxt);
					if (tracks[i] != nxt) break;
					dt = (after - limit) / Math.Max (1e-6f, e.TimeScale);
					e = nxt;
					if (dt <= 0f) break;
				}
			}
		}

		public bool Apply (Skeleton skeleton) { return true; }
		public AnimationStateData Data { get; set; }
	}

	public partial class AnimationStateData
	{
		public float DefaultMix { get; set; }
		public void SetMix (string fromName, string toName, float duration) { }
	}

	public partial class Skin
	{
		public string Name { get; private set; }
		public Skin (string name) { Name = name; }
		public override string ToString () { return Name; }
	}

	public partial class SkeletonData
	{
		public string Name { get; set; }
		public Animation FindAnimation (string animationName) { return new Animation (animationName, AnimationState.DefaultDuration); }
		public Skin FindSkin (string skinName) { return new Skin (skinName); }
	}

	public partial class Bone
	{
		public string Name { get; private set; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Rotation { get; set; }
		public float ScaleX { get; set; } = 1f;
		public float ScaleY { get; set; } = 1f;
		public float WorldX { get { return X; } }
		public float WorldY { get { return Y; } }
		public Bone (string name) { Name = name; }
	}

	public partial class Slot
	{
		public string Name { get; private set; }
		public float R { get; set; } = 1f;
		public float G { get; set; } = 1f;
		public float B { get; set; } = 1f;
		public float A { get; set; } = 1f;
		public Slot (string name) { Name = name; }
	}

	// The skeleton keeps its skin, colour, scale and flip; bones and slots are made on request.
	public partial class Skeleton
	{
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone> ();
		readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot> ();
		public SkeletonData Data { get; set; } = new SkeletonData ();
		public Skin Skin { get; set; }
		public float R { get; set; } = 1f;
		public float G { get; set; } = 1f;
		public float B { get; set; } = 1f;
		public float A { get; set; } = 1f;
		public float X { get; set; }
		public float Y { get; set; }
		public float ScaleX { get; set; } = 1f;
		public float ScaleY { get; set; } = 1f;
		public bool FlipX { get; set; }
		public bool FlipY { get; set; }
		public void SetSkin (string skinName) { Skin = skinName == null ? null : new Skin (skinName); }
		public void SetSkin (Skin newSkin) { Skin = newSkin; }
		public void SetToSetupPose () { }
		public void SetBonesToSetupPose () { }
		public void SetSlotsToSetupPose () { foreach (Slot s in slots.Values) { s.R = s.G = s.B = s.A = 1f; } }
		public void UpdateWorldTransform () { }
		public void SetAttachment (string slotName, string attachmentName) { }
		public Bone FindBone (string boneName) { Bone b; if (!bones.TryGetValue (boneName, out b)) bones[boneName] = b = new Bone (boneName); return b; }
		public Slot FindSlot (string slotName) { Slot s; if (!slots.TryGetValue (slotName, out s)) slots[slotName] = s = new Slot (slotName); return s; }
	}
}
