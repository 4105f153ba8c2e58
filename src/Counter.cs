using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Charges left on an item icon (the Evil Idol): Items_Manager.EvilIdol spends one per tap and
/// breaks the idol at 0. The number is shown on the icon's Text child.
/// </summary>
public class Counter : MonoBehaviour {

	public int counter01 = 3;

	void Start () {
		ChangeByCounter();
	}

	// Shows the charges left; the caller changes counter01 itself.
	public void ChangeByCounter() {
		GetComponentInChildren<Text>().text = "" + counter01;
	}
}
