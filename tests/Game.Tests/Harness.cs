using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the Player does, on a fresh save folder, and drives it with typed commands.</summary>
public static class Harness
{
	/// <summary>A new save folder (a first install), the Initial scene, and frames until the Menu shows.</summary>
	public static string Boot()
	{
		string dir = NewSave();
		Restart();
		return dir;
	}

	/// <summary>A new, empty save folder (a first install) that the next start uses.</summary>
	public static string NewSave()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA", dir);
		return dir;
	}

	/// <summary>A new start of the app on the same save folder.</summary>
	public static void Restart()
	{
		Commands.Start();
		RunUntilScene("Menu");
	}

	public static string Run(string command)
	{
		return Commands.Run(command);
	}

	public static void RunUntilScene(string scene, float seconds = 20f)
	{
		for (float t = 0; t < seconds && SceneManager.GetActiveScene().name != scene; t += 0.5f)
			EngineHost.Run(0.5f);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		EngineHost.Run(1f);
	}

	/// <summary>From the Menu, the player picks a hero and starts a run (the tutorial already done).</summary>
	public static Game_Controller StartRun(string hero)
	{
		PlayerPrefs.SetInt("Tutorial", 0);
		string menu = UnityEngine.Object.FindObjectOfType<Menu_Manager>().name;
		Run("call " + menu + " Menu_Manager.HeroMenuOn");
		Run("call " + menu + " Menu_Manager.SelectHero " + hero);
		RunUntilScene("Game");
		return GameObject.Find("Game Controller").GetComponent<Game_Controller>();
	}

	/// <summary>A fresh save, the barbar's deck, card collection and level string (life, attack, defence, coins/10, skill,
	/// four tile powers) given when not null, a run started and its room dealt.</summary>
	public static Game_Controller NewRun(string deck = null, string coll = null, string levels = null)
	{
		Boot();
		if (deck != null)
			PlayerPrefs.SetString("cardsDeck1", deck);
		if (coll != null)
			PlayerPrefs.SetString("cardsColl1", coll);
		if (levels != null)
			PlayerPrefs.SetString("barbarLevels", levels);
		Game_Controller gc = StartRun("barbar");
		Run("wait 3");
		return gc;
	}

	/// <summary>Tile i of the room.</summary>
	public static Tile_script Tile(int i)
	{
		return GameObject.Find("Room").GetComponent<Dungeon_Room>().roomArrayV[i].GetComponent<Tile_script>();
	}

	/// <summary>The room generator's content of tile i replaced by the item `id`, then the tile tapped (the Player must take the tap).</summary>
	public static void Reveal(int i, int id)
	{
		Tile_script tile = Tile(i);
		tile.itemsID = id;
		tile.keepItID = id;
		string said = Run("click " + tile.name);
		Assert.DoesNotContain("error:", said);
		Assert.DoesNotContain("not interactable", said);
	}

	/// <summary>The cards in hand, in hand order.</summary>
	public static Card_Script[] Hand(Game_Controller gc)
	{
		return gc.cardManager.deck.Where(c => c != null).Select(c => c.GetComponent<Card_Script>())
			.Where(c => c.cardPosition > 0 && !c.cardWasPlayed).OrderBy(c => c.cardPosition).ToArray();
	}

	/// <summary>Exceptions the engine caught in scripts since the last Reset.</summary>
	public static string[] Errors()
	{
		return EngineHost.Log.Where(l => l.Contains("Exception")).ToArray();
	}
}
