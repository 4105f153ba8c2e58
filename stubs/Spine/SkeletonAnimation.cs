// Stand-in for spine-unity (Spine.Unity): the SkeletonAnimation component and the Spine inspector attributes.
using System;
using UnityEngine;

namespace Spine.Unity
{
	// Its state is ticked once a frame by EngineHost.Frame while it is enabled on an active object.
	public partial class SkeletonAnimation : MonoBehaviour
	{
		[NonSerialized] public Spine.AnimationState state = new Spine.AnimationState ();

		internal override void OnAttached () { EngineHost.skeletons.Add (this); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public partial class SpineAnimation : PropertyAttribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public partial class SpineEvent : PropertyAttribute { }
}
