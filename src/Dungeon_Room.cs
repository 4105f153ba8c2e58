using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The room grid ("Room"). roomArrayV holds the tile objects, indexed by tile number; each has a
/// Button, a Tile_script and a unique name. Game_Controller.NewRoom fills the tiles' item IDs.
/// </summary>
public class Dungeon_Room : MonoBehaviour {

	public GameObject[] roomArrayV;

	// Detection card: previews up to count random unrevealed tiles that still hide an item; false when there is none.
	public bool ShowItem(int count) {
		List<GameObject> hidden = new List<GameObject>();
		for (int i = 0; i < roomArrayV.Length; i++) {
			if (roomArrayV[i].GetComponent<Button>().interactable && roomArrayV[i].GetComponent<Tile_script>().itemsID != 0) {
				hidden.Add(roomArrayV[i]);
			}
		}
		if (hidden.Count == 0) return false;

		Items_Manager itemsManager = GameObject.Find("Items Manager").GetComponent<Items_Manager>();
		for (int n = 0; n < count && hidden.Count > 0; n++) {
			int pick = Random.Range(0, hidden.Count);
			itemsManager.StartCoroutine(itemsManager.ItemPreview(hidden[pick]));
			hidden.RemoveAt(pick);
		}
		return true;
	}
}
