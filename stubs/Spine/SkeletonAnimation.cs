// Stand-in for spine-unity (Spine.Unity): SkeletonAnimation / SkeletonRenderer components and the Spine inspector attributes.
using System;
using UnityEngine;

namespace Spine.Unity
{
	public partial class SkeletonDataAsset : ScriptableObject
	{
		[NonSerialized] SkeletonData data;
		public SkeletonData GetSkeletonData (bool quiet) { if (data == null) data = new SkeletonData (); return data; }
	}

	public partial class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName = "default";
		public bool initialFlipX, initialFlipY;
		[NonSerialized] public Skeleton skeleton = new Skeleton ();
		[NonSerialized] public bool valid = true;
		public Skeleton Skeleton { get { return skeleton; } }
		public virtual void Initialize (bool overwrite) { if (overwrite || skeleton == null) skeleton = new Skeleton (); }
		public virtual void ClearState () { }
		public virtual void LateUpdateMesh () { }
	}

	// Ticked once a frame by EngineHost.Frame (while enabled on an active object); AnimationName starts a track-0 animation.
	public partial class SkeletonAnimation : SkeletonRenderer
	{
		[NonSerialized] public Spine.AnimationState state = new Spine.AnimationState ();
		[SerializeField] string _animationName;
		public bool loop;
		public float timeScale = 1f;
		public Spine.AnimationState AnimationState { get { return state; } }

		public string AnimationName
		{
			get { TrackEntry e = state == null ? null : state.GetCurrent (0); return e == null ? _animationName : e.Animation.Name; }
			set
			{
				_animationName = value;
				if (state == null) return;
				if (string.IsNullOrEmpty (value)) state.ClearTrack (0);
				else state.SetAnimation (0, value, loop);
			}
		}

		internal override void OnAttached () { EngineHost.skeletons.Add (this); }

		void Awake ()
		{
			if (!string.IsNullOrEmpty (_animationName) && state.GetCurrent (0) == null) state.SetAnimation (0, _animationName, loop);
		}

		public override void Initialize (bool overwrite)
		{
			base.Initialize (overwrite);
			if (overwrite) state = new Spine.AnimationState ();
		}
		public override void ClearState () { if (state != null) state.ClearTracks (); }
		public void Update (float deltaTime) { if (state != null) state.Update (deltaTime * timeScale); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public abstract partial class SpineAttributeBase : PropertyAttribute
	{
		public string dataField = "";
		public string startsWith = "";
		public bool includeNone = true;
		public bool fallbackToTextField;
	}
	public partial class SpineAnimation : SpineAttributeBase
	{
		public SpineAnimation (string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{ this.startsWith = startsWith; this.dataField = dataField; this.includeNone = includeNone; this.fallbackToTextField = fallbackToTextField; }
	}
	public partial class SpineEvent : SpineAttributeBase
	{
		public SpineEvent (string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{ this.startsWith = startsWith; this.dataField = dataField; this.includeNone = includeNone; this.fallbackToTextField = fallbackToTextField; }
	}
	public partial class SpineSkin : SpineAttributeBase
	{
		public SpineSkin (string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{ this.startsWith = startsWith; this.dataField = dataField; this.includeNone = includeNone; this.fallbackToTextField = fallbackToTextField; }
	}
	public partial class SpineBone : SpineAttributeBase
	{
		public SpineBone (string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{ this.startsWith = startsWith; this.dataField = dataField; this.includeNone = includeNone; this.fallbackToTextField = fallbackToTextField; }
	}
	public partial class SpineSlot : SpineAttributeBase
	{
		public SpineSlot (string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{ this.startsWith = startsWith; this.dataField = dataField; this.includeNone = includeNone; this.fallbackToTextField = fallbackToTextField; }
	}
}
