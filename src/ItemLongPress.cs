/*
 * Turns a press held for holdTime seconds into a long press: pressing disables the Button and
 * schedules OnLongPress, release or exit cancels it, and a completed hold fires onLongPress and
 * asks Items_Manager to show info for this object's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ItemLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
	private Items_Manager itemManager;

	[SerializeField]
	[Tooltip("How long must pointer be down on this object to trigger a long press")]
	private float holdTime = 0.6f;

	public UnityEvent onLongPress = new UnityEvent();

	private bool held = false;

	void Start () {
		itemManager = GameObject.Find ("Items Manager").GetComponent<Items_Manager> ();
	}

	public void OnPointerDown(PointerEventData eventData){
		held = false;
		this.GetComponent<Button> ().interactable = false;
		Invoke("OnLongPress", holdTime);
	}

	public void OnPointerUp(PointerEventData eventData){
		CancelInvoke("OnLongPress");
		// Only a press that never completed re-enables the button.
		if (!held) this.GetComponent<Button> ().interactable = true;
	}

	public void OnPointerExit(PointerEventData eventData){
		CancelInvoke("OnLongPress");
	}

	void OnLongPress() {
		held = true;
		onLongPress.Invoke();
		itemManager.ShowInfoAbout (this.name);
	}

}
