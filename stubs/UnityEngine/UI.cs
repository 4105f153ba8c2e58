// Stand-in for UnityEngine.UI: Graphic, Text, Image, Button, ScrollRect; they keep what is set and draw nothing.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract partial class Graphic : UIBehaviour
	{
		Color colorValue = Color.white;
		public virtual Color color { get { return colorValue; } set { colorValue = value; } }
		public virtual bool raycastTarget { get; set; } = true;
		// The fade lands at once: the CanvasRenderer's alpha is set to the target (the colour stays).
		public virtual void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { GetComponent<CanvasRenderer> ().SetAlpha (alpha); }
	}

	public partial class Text : Graphic
	{
		string textValue = "";
		public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
	}

	public partial class Image : Graphic { }

	public partial class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public partial class Button : Selectable
	{
		[Serializable] public partial class ButtonClickedEvent : UnityEvent { }
		ButtonClickedEvent click = new ButtonClickedEvent ();
		public ButtonClickedEvent onClick { get { return click; } set { click = value; } }
	}

	public partial class ScrollRect : UIBehaviour
	{
		public float verticalNormalizedPosition { get; set; } = 1f;
	}
}
