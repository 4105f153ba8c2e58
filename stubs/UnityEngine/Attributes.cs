// Stand-in for UnityEngine's inspector attributes (no effect here; SerializeField marks fields Instantiate copies).
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public partial class PropertyAttribute : Attribute { }
	public partial class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string header) { } }
	public partial class TooltipAttribute : PropertyAttribute { public TooltipAttribute (string tooltip) { } }
}
