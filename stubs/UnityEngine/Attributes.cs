// Stand-in for UnityEngine's inspector and component attributes (no effect here).
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)] public sealed partial class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public sealed partial class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)] public partial class PropertyAttribute : Attribute { }
	public partial class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute (string header) { this.header = header; } }
	public partial class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute (string tooltip) { this.tooltip = tooltip; } }
	public partial class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute (float min, float max) { this.min = min; this.max = max; } }
	public partial class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute () { height = 8f; } public SpaceAttribute (float height) { this.height = height; } }
	public partial class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute () { } public TextAreaAttribute (int minLines, int maxLines) { } }
	public partial class MultilineAttribute : PropertyAttribute { public MultilineAttribute () { } public MultilineAttribute (int lines) { } }
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent (Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent (Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage (AttributeTargets.Class)] public sealed partial class DisallowMultipleComponent : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public sealed partial class ExecuteInEditMode : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public sealed partial class ExecuteAlways : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public sealed partial class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } public AddComponentMenu (string menuName, int order) { } }
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)] public sealed partial class ContextMenu : Attribute { public ContextMenu (string itemName) { } }
	[AttributeUsage (AttributeTargets.Class)] public sealed partial class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
}
