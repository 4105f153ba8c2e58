// Stand-in for UnityEngine Canvas and CanvasRenderer: they keep what is set and draw nothing.
namespace UnityEngine
{
	public partial class Canvas : Behaviour
	{
		public bool overrideSorting { get; set; }
	}

	public partial class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha (float alpha) { this.alpha = alpha; }
		public float GetAlpha () { return alpha; }
	}
}
