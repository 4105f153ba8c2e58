using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tile of the room (an element of Dungeon_Room.roomArrayV, with a Button). itemsID is the
/// hidden item (1..29, 0 = none or used), keepItID the room's original item (thief, Root),
/// drained marks the tile's content used up. A tile power is a direct child tagged "tilepower"
/// named "TP Red", "TP Green", "TP Blue" or "TP Yellow"; items are direct children tagged "item".
/// </summary>
public class Tile_script : MonoBehaviour {

	public int itemsID;
	public int keepItID;
	public bool drained;
	// The tile's picture (a SpriteRenderer and an Image); Root puts its colours back.
	public GameObject tilenow;
	public Color initTileSpriteColor;
	public Color initTileImageColor;

	// Simulated seconds the reveal shows before the item takes effect.
	float revealTime = 0.1f;

	void Start () {
		initTileSpriteColor = tilenow.GetComponent<SpriteRenderer>().color;
		initTileImageColor = tilenow.GetComponent<Image>().color;
		// The tap; a second wiring is harmless, since a revealed tile ignores taps.
		GetComponent<Button>().onClick.AddListener(ThisButtPress);
	}

	// A tap on an unrevealed tile: reveal, count, tell the boss skill, then (after revealTime) collect the tile power and run the item.
	public void ThisButtPress() {
		Button button = GetComponent<Button>();
		if (!button.interactable) return;
		button.interactable = false;

		Game_Controller gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		tilenow.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		tilenow.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		gControl.gameTiles += 1;
		gControl.bossSkill.CheckSkill("tiletap");

		// Not at once: the War Horn clears itemsID right after this call, so the item runs later.
		StartCoroutine(Reveal(gControl));
	}

	IEnumerator Reveal(Game_Controller gControl) {
		yield return new WaitForSeconds(revealTime);

		// A tile power removed meanwhile (War Horn's DeleteTilePower) is gone by now.
		for (int i = 0; i < transform.childCount; i++) {
			GameObject tp = transform.GetChild(i).gameObject;
			if (tp.tag == "tilepower") {
				gControl.ChangeTPower(tp.name, 1);
				gControl.tpInRoom -= 1;
				gControl.itemsManager.DeleteItem(tp);
			}
		}

		// Input is freed before the item runs, so blocks the item's own effects set stay in place.
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
		Items_Manager itemsManager = gControl.itemsManager;
		itemsManager.CheckItems(System.Array.IndexOf(itemsManager.room.roomArrayV, gameObject));
	}
}
