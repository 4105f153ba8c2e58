// Stand-in for UnityEngine.UI: Graphic, Text, Image, Button, Toggle, Slider, ScrollRect; they keep what is set and draw nothing.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
}

namespace UnityEngine.UI
{
	public abstract partial class Graphic : UIBehaviour
	{
		Color colorValue = Color.white;
		public virtual Color color { get { return colorValue; } set { colorValue = value; } }
		public virtual bool raycastTarget { get; set; } = true;
		public virtual Material material { get; set; }
		public RectTransform rectTransform { get { return GetComponent<RectTransform> (); } }
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer> (); } }
		public Canvas canvas { get { return GetComponentInParent<Canvas> (); } }
		// Fades land at once: the renderer's alpha (or colour) is set to the target.
		public virtual void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha (alpha); }
		public virtual void CrossFadeColor (Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			Color c = canvasRenderer.GetColor ();
			canvasRenderer.SetColor (new Color (targetColor.r, targetColor.g, targetColor.b, useAlpha ? targetColor.a : c.a));
		}
		public virtual void SetAllDirty () { }
		public virtual void SetVerticesDirty () { }
		public virtual void SetMaterialDirty () { }
		public virtual void SetNativeSize () { }
	}

	public abstract partial class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
	}

	public partial class Text : MaskableGraphic
	{
		string textValue = "";
		public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public float lineSpacing { get; set; } = 1f;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public float preferredWidth { get { return textValue.Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return fontSize * 1.2f * (1 + textValue.Split ('\n').Length - 1); } }
		public Text () { color = new Color (0.196f, 0.196f, 0.196f, 1f); }
	}

	public partial class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get { return overrideValue ?? sprite; } set { overrideValue = value; } }
		Sprite overrideValue;
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
		float fill = 1f;
		public bool fillClockwise { get; set; } = true;
		public int fillOrigin { get; set; }
		public bool preserveAspect { get; set; }
	}

	public partial class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect (0, 0, 1, 1);
	}

	public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public virtual bool IsInteractable () { return interactable; }
		public virtual void Select () { }
		public virtual void OnPointerDown (PointerEventData eventData) { }
		public virtual void OnPointerUp (PointerEventData eventData) { }
		public virtual void OnPointerEnter (PointerEventData eventData) { }
		public virtual void OnPointerExit (PointerEventData eventData) { }
	}

	public partial class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public partial class ButtonClickedEvent : UnityEvent { }
		ButtonClickedEvent click = new ButtonClickedEvent ();
		public ButtonClickedEvent onClick { get { return click; } set { click = value; } }
		// A tap: onClick runs only when the button is active and interactable (as Unity).
		public virtual void OnPointerClick (PointerEventData eventData)
		{
			if (!IsActive () || !IsInteractable ()) return;
			click.Invoke ();
		}
	}

	public partial class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public partial class ToggleEvent : UnityEvent<bool> { }
		bool on;
		public ToggleEvent onValueChanged = new ToggleEvent ();
		public ToggleGroup group { get; set; }
		public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke (on); } }
		public void SetIsOnWithoutNotify (bool value) { on = value; }
		public virtual void OnPointerClick (PointerEventData eventData) { if (IsActive () && IsInteractable ()) isOn = !isOn; }
	}

	public partial class ToggleGroup : UIBehaviour { public bool allowSwitchOff { get; set; } }

	public partial class Slider : Selectable
	{
		[Serializable] public partial class SliderEvent : UnityEvent<float> { }
		float val;
		public SliderEvent onValueChanged = new SliderEvent ();
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;
		public bool wholeNumbers { get; set; }
		public float value
		{
			get { return val; }
			set
			{
				float v = Mathf.Clamp (value, minValue, maxValue);
				if (wholeNumbers) v = Mathf.Round (v);
				if (v == val) return;
				val = v;
				onValueChanged.Invoke (val);
			}
		}
		public float normalizedValue { get { return maxValue == minValue ? 0f : Mathf.InverseLerp (minValue, maxValue, val); } set { this.value = Mathf.Lerp (minValue, maxValue, value); } }
		public void SetValueWithoutNotify (float input) { val = input; }
	}

	public partial class ScrollRect : UIBehaviour
	{
		[Serializable] public partial class ScrollRectEvent : UnityEvent<Vector2> { }
		public ScrollRectEvent onValueChanged = new ScrollRectEvent ();
		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public Vector2 velocity { get; set; }
		Vector2 pos = new Vector2 (0f, 1f);
		public Vector2 normalizedPosition { get { return pos; } set { pos = value; onValueChanged.Invoke (pos); } }
		public float horizontalNormalizedPosition { get { return pos.x; } set { normalizedPosition = new Vector2 (value, pos.y); } }
		public float verticalNormalizedPosition { get { return pos.y; } set { normalizedPosition = new Vector2 (pos.x, value); } }
		public void StopMovement () { velocity = Vector2.zero; }
	}

	public partial class Mask : UIBehaviour { public bool showMaskGraphic { get; set; } = true; }
	public partial class Outline : UIBehaviour { public Color effectColor { get; set; } = Color.black; }
	public partial class Shadow : UIBehaviour { public Color effectColor { get; set; } = Color.black; }
	public partial class LayoutElement : UIBehaviour { public float preferredWidth { get; set; } = -1; public float preferredHeight { get; set; } = -1; public bool ignoreLayout { get; set; } }
	public partial class ContentSizeFitter : UIBehaviour { }
	public partial class HorizontalLayoutGroup : UIBehaviour { public float spacing { get; set; } }
	public partial class VerticalLayoutGroup : UIBehaviour { public float spacing { get; set; } }
	public partial class GridLayoutGroup : UIBehaviour { public Vector2 cellSize { get; set; } = new Vector2 (100, 100); public Vector2 spacing { get; set; } }
	public partial class CanvasScaler : UIBehaviour { public Vector2 referenceResolution { get; set; } = new Vector2 (800, 600); }
	public partial class GraphicRaycaster : UIBehaviour { }
}
