using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The room's tiles: a tap reveals a tile and runs its item once; Detection needs a hidden item.</summary>
public class RoomTests
{
	[Fact]
	public void TileTapRunsItsItemOnce()
	{
		Game_Controller gc = Harness.NewRun();
		Dungeon_Room room = GameObject.Find("Room").GetComponent<Dungeon_Room>();
		GameObject tile = room.roomArrayV[5];
		Tile_script ts = tile.GetComponent<Tile_script>();
		ts.itemsID = 3;
		ts.keepItID = 3;
		tile.GetComponent<Button>().interactable = true;
		int tiles = gc.gameTiles;
		int errors = Harness.Errors().Length;

		Harness.Run("click " + tile.name);

		// CheckItems ran once: one chest icon on the tile, and the tile's item is used.
		int chests = 0;
		for (int i = 0; i < tile.transform.childCount; i++)
			if (tile.transform.GetChild(i).name.StartsWith("Chest"))
				chests++;
		Assert.Equal(1, chests);
		Assert.Equal(0, ts.itemsID);
		Assert.False(tile.GetComponent<Button>().interactable);
		Assert.Equal(tiles + 1, gc.gameTiles);
		Assert.Equal(errors, Harness.Errors().Length);
	}

	[Fact]
	public void ShowItemNeedsAHiddenItem()
	{
		Harness.NewRun();
		Dungeon_Room room = GameObject.Find("Room").GetComponent<Dungeon_Room>();
		foreach (GameObject tile in room.roomArrayV)
			tile.GetComponent<Tile_script>().itemsID = 0;

		Assert.False(room.ShowItem(2));

		room.roomArrayV[3].GetComponent<Tile_script>().itemsID = 5;
		room.roomArrayV[3].GetComponent<Button>().interactable = true;
		Assert.True(room.ShowItem(2));
	}
}
