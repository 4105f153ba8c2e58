using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tile powers still lying in the room (on "Game Controller", also Game_Controller.tilesManager).
/// A tile power is a child of a tile, tagged "tilepower", whose name is its colour: "TP Red",
/// "TP Green", "TP Blue" or "TP Yellow" (the name Game_Controller.ChangeTPower takes).
/// </summary>
public class Tilepowers_manager : MonoBehaviour {

	public static readonly string[] colours = { "TP Red", "TP Green", "TP Blue", "TP Yellow" };

	// TP Change card: up to count random tile powers in the room each turn into another random colour.
	public void TPowerChange(int count) {
		List<GameObject> powers = new List<GameObject>(GameObject.FindGameObjectsWithTag("tilepower"));
		for (int n = 0; n < count && powers.Count > 0; n++) {
			int pick = Random.Range(0, powers.Count);
			GameObject tp = powers[pick];
			powers.RemoveAt(pick);
			string now = tp.name;
			while (tp.name == now) {
				tp.name = colours[Random.Range(0, colours.Length)];
			}
		}
	}

	// Boss 13's skill: one random tile power left in the room is destroyed (its tile drained) and tpInRoom drops by one.
	public void OneRoomTPminus() {
		Game_Controller gControl = GetComponent<Game_Controller>();
		GameObject[] powers = GameObject.FindGameObjectsWithTag("tilepower");
		if (powers.Length == 0) {
			gControl.tpInRoom = 0;
			return;
		}
		GameObject tp = powers[Random.Range(0, powers.Length)];
		Instantiate(gControl.bleeding, tp.transform.parent);
		SoundsFX.Instance.Play("minus01");
		gControl.itemsManager.DeleteItem(tp);
		gControl.tpInRoom -= 1;
	}
}
