// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces and PointerEventData (the Player sends them).
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit (PointerEventData eventData); }

	public abstract partial class UIBehaviour : MonoBehaviour { }

	public partial class EventSystem : UIBehaviour { }

	public partial class PointerEventData
	{
		/// <summary>
		/// The constructor body is empty, so the event system passed in is dropped, unlike Unity,
		/// where it is kept.
		/// </summary>
		public PointerEventData (EventSystem eventSystem) { }
	}
}
