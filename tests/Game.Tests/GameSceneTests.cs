using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A run in the Game scene as the Player builds it, each test played through typed commands.</summary>
public class GameSceneTests
{
	// Fifteen cards a fresh room accepts (given coins and tile powers to pay): BASE, ATTACK, MAGIC SHIELD,
	// DETECTION, MERCENARY, COINSUP, TPCHANGE, THIEF01, PALADIN01, EVILBLOOD, CARDSHRED, MAXLIFEUP,
	// HEALINGSPREE, BALANCE, GODMODE.
	internal const string SelfDeck = "1246:;=ACHKLQRS";
	// Fifteen cards that all need an enemy (or a mercenary) in the room.
	const string TargetDeck = "379>?@DEFGIJMNP";

	// One typed command; the Player must know every object the test names.
	static string Run (string command)
	{
		string output = Harness.Run (command);
		Assert.DoesNotContain ("error:", output);
		Assert.DoesNotContain ("not interactable", output);
		return output;
	}

	static int TilePowers (Game_Controller gc)
	{
		return gc.tPowerRed + gc.tPowerGreen + gc.tPowerBlue + gc.tPowerYellow;
	}

	// Plays hand cards from `fillers` until `card` is in hand.
	static void DrawIntoHand (Game_Controller gc, string card, params string[] fillers)
	{
		for (int i = 0; i < 20 && !Harness.Hand (gc).Any (c => c.name == card); i++) {
			Card_Script f = Harness.Hand (gc).First (c => fillers.Contains (c.name));
			Run ("click " + f.name);
			Run ("wait 2");
		}
		Assert.Contains (Harness.Hand (gc), c => c.name == card);
	}

	// The boss revealed on tile 0 and brought to one life, then attacked to death; its key taken, the door
	// opened, the hero enters, and the map unfolds on the next room.
	static void ClearRoom (Game_Controller gc)
	{
		Harness.Reveal (0, 1);
		Assert.False (gc.monsterHidden);
		gc.bossLifeAmount = 1;
		gc.bDValue = 0;
		Run ("click Attack Button");
		Run ("wait 3");
		Assert.True (gc.monsterDead);
		Run ("click BossIco(Clone)");
		Assert.True (gc.key);
		Harness.Reveal (1, 2);
		Run ("click Door Opened(Clone)");
		Run ("click Enter Button");
		Run ("wait 4");
	}

	[Fact]
	public void RunStartsWithFourCardsAndTheHerosStats ()
	{
		Game_Controller gc = Harness.NewRun ();
		string levels = PlayerPrefs.GetString ("barbarLevels");
		Assert.Equal ("barbar", gc.heroType);
		Assert.Equal (levels, gc.heroLevelString);
		Assert.Equal (levels[0] - '0', gc.playerLifeAmount);
		Assert.Equal (levels[1] - '0', gc.pAValue);
		Assert.Equal (levels[2] - '0', gc.pDValue);
		Assert.Equal (16, gc.cardManager.deck.Length);
		Assert.Equal (new[] { 1, 2, 3, 4 }, Harness.Hand (gc).Select (c => c.cardPosition));
		Assert.Equal (4, gc.cardManager.cardOnTop);
		// Room 1 is dealt with its key (the boss) and its door on the tiles.
		Tile_script[] tiles = GameObject.Find ("Room").GetComponent<Dungeon_Room> ().roomArrayV.Select (t => t.GetComponent<Tile_script> ()).ToArray ();
		Assert.Contains (tiles, t => t.itemsID == 1);
		Assert.Contains (tiles, t => t.itemsID == 2);
		Assert.True (gc.monsterHidden);
		Assert.Equal (0, gc.gameKills + gc.gameLoot + gc.gameDamage);
		Run ("wait 2");
		Assert.True (GameObject.Find ("Heroes Skill Manager").GetComponent<heroes_skill_manager> ().skillBarbar.activeSelf);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void RevealedItemsChangeTheRun ()
	{
		Game_Controller gc = Harness.NewRun ();
		int life = gc.playerLifeAmount, deck = gc.cardManager.deck.Length, tp = TilePowers (gc);
		int powersOnTiles = Enumerable.Range (0, 6).Count (i => Harness.Tile (i).GetComponentsInChildren<Transform> ().Any (t => t.tag == "tilepower"));
		Harness.Reveal (0, 4);
		Assert.Equal (life - 1, gc.playerLifeAmount);
		Harness.Reveal (1, 8);
		Assert.True (gc.pPoisoned >= 2);
		Harness.Reveal (2, 12);
		Assert.True (gc.pParalyzed >= 2);
		Harness.Reveal (3, 14);
		Run ("wait 3");
		Assert.Equal (deck + 1, gc.cardManager.deck.Length);
		Harness.Reveal (4, 15);
		Assert.True (gc.minion);
		Harness.Reveal (5, 2);
		Assert.True (gc.doorsDiscovered);
		Assert.NotNull (GameObject.Find ("Door Closed(Clone)"));
		Assert.Equal (tp + powersOnTiles, TilePowers (gc));
		Assert.Equal (0, Harness.Tile (0).itemsID);
		// An idol buffs the minion on the field, not the boss still hidden.
		int bossAttack = gc.bAValue, minionAttack = gc.minionAValue;
		Harness.Reveal (6, 25);
		Assert.Equal (minionAttack + 1, gc.minionAValue);
		Assert.Equal (bossAttack, gc.bAValue);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void UsingARevealedChestPaysCoins ()
	{
		Game_Controller gc = Harness.NewRun ();
		Harness.Reveal (0, 3);
		Run ("click Chest(Clone)");
		Run ("wait 2");
		Assert.InRange (PlayerPrefs.GetInt ("coins"), 8, 20);
		Assert.Equal (1, gc.gameLoot);
		Assert.True (Harness.Tile (0).drained);
		Assert.Null (GameObject.Find ("Chest(Clone)"));
		// A moonstone puts the boss to sleep; a thief revealed just after a card tile steals the shield.
		Harness.Reveal (1, 1);
		Harness.Reveal (2, 19);
		Run ("click Moonstone(Clone)");
		Assert.True (gc.monsterSleep);
		Harness.Reveal (3, 5);
		Harness.Reveal (4, 14);
		Harness.Reveal (5, 18);
		Assert.Null (GameObject.Find ("Shield01(Clone)"));
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void LongPressShowsTheItemsInfo ()
	{
		Game_Controller gc = Harness.NewRun ();
		Harness.Reveal (0, 3);
		Run ("hold Chest(Clone) 1");
		Assert.True (gc.itemsManager.itemInfo.activeSelf);
		Assert.True (gc.itemsManager.chestInfo.activeSelf);
		Assert.False (gc.itemsManager.potionHealthInfo.activeSelf);
		// Closing the frame closes the item's panel with it.
		Run ("click itemInfo");
		Assert.False (gc.itemsManager.chestInfo.activeInHierarchy);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void PlayedCardsChangeTheRunAndTheHandRefills ()
	{
		Game_Controller gc = Harness.NewRun (SelfDeck, levels: ">10d15555");
		Card_Script[] hand = Harness.Hand (gc).OrderBy (c => c.name == "Card PALADIN01").ToArray ();
		foreach (Card_Script card in hand) {
			int life = gc.playerLifeAmount, max = gc.playerLifeAmountMax, a = gc.pAValue, d = gc.pDValue;
			int coins = PlayerPrefs.GetInt ("coins"), gems = PlayerPrefs.GetInt ("gems"), tp = TilePowers (gc), top = gc.cardManager.cardOnTop;
			Run ("click " + card.name);
			Run ("wait 2");
			Assert.True (card.cardWasPlayed, card.name);
			Assert.True (gc.cardManager.cardOnTop > top, card.name);
			switch (card.name) {
			case "Card BASE": Assert.NotEqual ("////", PlayerPrefs.GetString ("dng001")); Assert.Equal (coins - 40, PlayerPrefs.GetInt ("coins")); break;
			case "Card ATTACK": Assert.Equal (a + 1, gc.pAValue); break;
			case "Card MAGIC SHIELD": Assert.Equal (d + 1, gc.pDValue); break;
			case "Card MERCENARY": Assert.True (gc.mercenary); break;
			case "Card COINSUP": Assert.True (PlayerPrefs.GetInt ("coins") > coins); break;
			case "Card TPCHANGE": Assert.Equal (coins - 5, PlayerPrefs.GetInt ("coins")); break;
			case "Card THIEF01": Assert.Equal (gems + 20, PlayerPrefs.GetInt ("gems")); break;
			case "Card PALADIN01": Assert.Equal (0, PlayerPrefs.GetInt ("coins")); Assert.Equal (gc.playerLifeAmountMax, gc.playerLifeAmount); break;
			case "Card EVILBLOOD": Assert.Equal (life - 2, gc.playerLifeAmount); Assert.Equal (a + 1, gc.pAValue); break;
			case "Card CARDSHRED": Assert.Equal (tp + 2, TilePowers (gc)); break;
			case "Card MAXLIFEUP": Assert.Equal (max + 1, gc.playerLifeAmountMax); Assert.Equal (coins - 50, PlayerPrefs.GetInt ("coins")); break;
			case "Card HEALINGSPREE": Assert.True (gc.healingSpree.activeSelf); break;
			case "Card BALANCE": Assert.Equal (gc.pAValue, gc.pDValue); break;
			case "Card GODMODE": Assert.True (gc.playerLifeAmount > life); break;
			}
		}
		Assert.Equal (4, Harness.Hand (gc).Length);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void ACardWithoutATargetIsRefused ()
	{
		Game_Controller gc = Harness.NewRun (TargetDeck);
		// (A card the hero cannot pay for is not even tappable.)
		Card_Script card = Harness.Hand (gc).First (c => c.GetComponent<Button> ().interactable);
		int life = gc.playerLifeAmount, boss = gc.bossLifeAmount;
		Run ("click " + card.name);
		Run ("wait 2");
		Assert.False (card.cardWasPlayed);
		Assert.Contains (card, Harness.Hand (gc));
		Assert.Equal (4, gc.cardManager.cardOnTop);
		Assert.Equal (life, gc.playerLifeAmount);
		Assert.Equal (boss, gc.bossLifeAmount);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void MercenaryIsHiredUpgradedAndDrained ()
	{
		// MERCENARY, MERCENARYPLUS, WENDIGO and twelve cards a fresh room accepts (BASE only to fill the deck:
		// its map pauses the fight).
		Game_Controller gc = Harness.NewRun (":IN24;A6QSRH=1L", levels: ">10d15555");
		string[] fillers = { "Card ATTACK", "Card MAGIC SHIELD", "Card COINSUP", "Card THIEF01", "Card DETECTION", "Card HEALINGSPREE",
			"Card GODMODE", "Card BALANCE", "Card EVILBLOOD", "Card TPCHANGE", "Card MAXLIFEUP" };
		DrawIntoHand (gc, "Card MERCENARY", fillers);
		Run ("click Card MERCENARY");
		Run ("wait 2");
		Assert.True (gc.mercenary);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("sidekick"));
		int merA = gc.merAValue;
		DrawIntoHand (gc, "Card MERCENARYPLUS", fillers);
		Run ("click Card MERCENARYPLUS");
		Run ("wait 2");
		Assert.Equal (merA + 1, gc.merAValue);
		// With a minion in the room, the mercenary strikes first and kills it.
		Harness.Reveal (0, 15);
		Run ("click Attack Button");
		Run ("wait 4");
		Assert.Equal (1, gc.gameKills);
		merA = gc.merAValue;
		DrawIntoHand (gc, "Card WENDIGO", fillers);
		Run ("click Card WENDIGO");
		Run ("wait 2");
		Assert.Equal (merA - 1, gc.merAValue);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void AnAttackKillsTheMinion ()
	{
		Game_Controller gc = Harness.NewRun ();
		Harness.Reveal (0, 15);
		Assert.True (gc.minion);
		Assert.Equal (1, gc.minionLifeAmount);
		int gems = PlayerPrefs.GetInt ("gems");
		Run ("click Attack Button");
		Run ("wait 3");
		Assert.False (gc.minion);
		Assert.Equal (1, gc.gameKills);
		Assert.Null (GameObject.FindGameObjectWithTag ("minion"));
		Assert.Equal (gems + 1, PlayerPrefs.GetInt ("gems"));
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void BarbarSkillCuresParalysis ()
	{
		Game_Controller gc = Harness.NewRun ("BBBBBBBBBBBBBBB");
		Harness.Reveal (0, 12);
		int paralysed = gc.pParalyzed;
		Run ("wait 2");
		Run ("click Barbar Skill");
		Assert.Equal (paralysed - 1, gc.pParalyzed);
		Assert.False (GameObject.Find ("Heroes Skill Manager").GetComponent<heroes_skill_manager> ().skillBarbar.activeSelf);
		// SORCERER01 stops the boss skill after the hero's skill is spent.
		Run ("click Card SORCERER01");
		Assert.False (gc.bossSkill.bossSkillSign.activeSelf);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void KeyDoorAndTheNextRoom ()
	{
		Game_Controller gc = Harness.NewRun ();
		int room = gc.roomsCounter;
		ClearRoom (gc);
		Assert.Equal (room + 1, gc.roomsCounter);
		// The unfolded map covers the old room's tiles.
		Assert.Contains ("covers the screen", Harness.Run ("click Tile 05"));
		Assert.NotNull (GameObject.Find ("Mapico Fight(Clone)"));
		Assert.Contains (GameObject.Find ("Window " + room.ToString ("00")).GetComponentsInChildren<Transform> (), t => t.name == "Mapico OK(Clone)");
		Run ("click Map");
		Run ("wait 3");
		Assert.True (gc.monsterHidden);
		Assert.False (gc.key);
		Assert.Equal (4, Harness.Hand (gc).Length);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void DigATunnelWithGemsAndGoThroughIt ()
	{
		Game_Controller gc = Harness.NewRun ();
		// The pause map covers the room's tiles.
		Run ("click Pause Button");
		Run ("wait 2");
		Harness.Run ("click Tile 05");
		Assert.True (Harness.Tile (5).GetComponent<Button> ().interactable);
		Run ("click Map Pause");
		gc.roomsCounter = 13;
		ClearRoom (gc);
		Assert.Equal (14, gc.roomsCounter);
		Run ("click Digging Button(Clone)");
		Assert.Equal ("10000", PlayerPrefs.GetString ("tunnels01"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gems"));
		Run ("click Map");
		Run ("wait 3");
		gc.roomsCounter = 1;
		ClearRoom (gc);
		Run ("click GoToTunnel Button(Clone)");
		Assert.Equal (13, gc.roomsCounter);
		Assert.Equal ('1', gc.usedTunnels[0]);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void BaseRoomBuildsTheShrineWhenEnteredAgain ()
	{
		Game_Controller gc = Harness.NewRun ();
		PlayerPrefs.SetString ("dng001", "2///");
		ClearRoom (gc);
		Assert.Equal (2, gc.roomsCounter);
		Assert.True (gc.buildShrine);
		Assert.NotNull (GameObject.Find ("Mapico Base(Clone)"));
		// Saving the room as a base keeps the string of bases, and the map still marks it.
		Run ("call Rooms Rooms.RoomBase");
		Assert.Equal ("2///", PlayerPrefs.GetString ("dng001"));
		Assert.NotNull (GameObject.Find ("Mapico Base(Clone)"));
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void LevelUpACardWithGems ()
	{
		Game_Controller gc = Harness.NewRun ();
		gc.GemsCalc (500);
		Card_Script card = Harness.Hand (gc)[0];
		Assert.True (card.CouldBeLeveled ());
		Run ("click " + card.name + "/Level Up Button");
		Run ("wait 2");
		Assert.Equal (500, PlayerPrefs.GetInt ("gems"));
		Assert.Equal ('2', PlayerPrefs.GetString ("cardsColl1")[card.cardID - 1]);
		Assert.Equal (1, card.cardLevel);
		// The copy under the anvil is for display only; the next level takes the last 500 gems, then no Level Up Button shows.
		Assert.Contains ("no active object", Harness.Run ("click CardUnderMagicHammer/Level Up Button"));
		Run ("click " + card.name + "/Level Up Button");
		Assert.Equal (0, PlayerPrefs.GetInt ("gems"));
		Assert.Contains ("no active object", Harness.Run ("click Level Up Button"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gems"));
		// The old price badges go with the old level frames.
		Assert.DoesNotContain (gc.cardManager.deck, c => c.GetComponentsInChildren<Transform> ().Count (t => t.name == "Coins Price(Clone)") > 1);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void BossSkillTriggersOnItsEventAndNestsSummonMinions ()
	{
		Game_Controller gc = Harness.NewRun ();
		Boss_Skill_Script skill = gc.bossSkill;
		Assert.Equal (1, gc.bossID);
		Assert.True (skill.bossSkillSign.activeSelf);
		// Boss 1's skill counts the hero's life losses ("life"): the third poisons the hero by 3.
		Harness.Reveal (0, 4);
		Harness.Reveal (1, 4);
		Assert.Equal (0, gc.pPoisoned);
		Harness.Reveal (2, 4);
		Assert.Equal (3, gc.pPoisoned);
		// A nest in rooms below 10 summons the first minion (1 attack, 0 defence, 1 life).
		Harness.Reveal (3, 15);
		Assert.True (gc.minion);
		Assert.Equal ("Minion01(Clone)", GameObject.FindGameObjectWithTag ("minion").name);
		Assert.Equal (new[] { 1, 0, 1 }, new[] { gc.minionAValue, gc.minionDValue, gc.minionLifeAmount });
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void BombCountsDownOnRevealsAndBlasts ()
	{
		Game_Controller gc = Harness.NewRun ();
		Harness.Reveal (0, 10);
		BombItem bomb = GameObject.Find ("bomb").GetComponent<BombItem> ();
		int countdown = bomb.countdown, life = gc.playerLifeAmount;
		Harness.Reveal (1, 5);
		Assert.Equal (countdown - 1, bomb.countdown);
		// The last reveal, a nest, hires a minion as the bomb blasts.
		for (int i = 2; i <= countdown; i++)
			Harness.Reveal (i, i < countdown ? 5 : 15);
		Assert.True (bomb == null);
		Assert.True (gc.minion);
		Assert.Equal (life - 1, gc.playerLifeAmount);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void DeathShowsTheStatisticsAndPaysGems ()
	{
		Game_Controller gc = Harness.NewRun ();
		gc.playerLifeAmount = 1;
		gc.gameCoins = 250;
		int gems = PlayerPrefs.GetInt ("gems");
		Harness.Reveal (0, 4);
		Run ("wait 3");
		Assert.NotNull (GameObject.Find ("Mapico Death(Clone)"));
		Run ("click Map End");
		Run ("wait 4");
		Assert.True (GameObject.Find ("Statistics").activeSelf);
		int score = gc.gameKills + gc.gameRooms + gc.gameCoins + gc.gameTeeth + gc.gameLoot + gc.gameTiles + 2 * gc.gameDamage;
		Assert.Equal (gems + score / 100, PlayerPrefs.GetInt ("gems"));
		Assert.Contains (GooglePlayServices.Instance.Calls, c => c.Contains ("YOUR_HIGH_SCORE_LEADERBOARD_ID"));
		Run ("click Exit To Main Menu");
		Harness.RunUntilScene ("Menu");
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void VictoryInTheFinalRoomPlaysTheOutro ()
	{
		Game_Controller gc = Harness.NewRun ();
		gc.roomsCounter = 49;
		gc.gameCoins = 150;
		int gems = PlayerPrefs.GetInt ("gems");
		ClearRoom (gc);
		Run ("wait 8");
		Run ("click Outro Blocking Canvas");
		Run ("wait 7");
		Assert.Equal (49, PlayerPrefs.GetInt ("RoomMaximum"));
		Run ("click Map Outro");
		Run ("wait 4");
		Assert.True (GameObject.Find ("Outro Paper").activeSelf);
		Assert.True (PlayerPrefs.GetInt ("gems") > gems);
		Run ("click Outro Exit");
		Harness.RunUntilScene ("Menu");
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void ARunIsSavedAndContinued ()
	{
		Game_Controller gc = Harness.NewRun ();
		ClearRoom (gc);
		int room = gc.roomsCounter;
		Assert.Equal (room, PlayerPrefs.GetInt ("saveContinue"));
		Harness.Restart ();
		Run ("call " + UnityEngine.Object.FindObjectOfType<Menu_Manager> ().name + " Menu_Manager.ContinueAdventure");
		Harness.RunUntilScene ("Game");
		gc = GameObject.Find ("Game Controller").GetComponent<Game_Controller> ();
		Assert.Equal (room, gc.roomsCounter);
		Assert.Equal (4, Harness.Hand (gc).Length);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void TipsAndCloudsCycle ()
	{
		Harness.Boot ();
		Harness.StartRun ("barbar");
		Tips tips = UnityEngine.Object.FindObjectOfType<Tips> ();
		Cloud cloud = UnityEngine.Object.FindObjectOfType<Cloud> ();
		// No tip shows before the first one's turn.
		Assert.False (tips.tip111.activeSelf || tips.tip421.activeSelf);
		Run ("wait 3");
		Assert.True (tips.tip111.activeSelf || tips.tip112.activeSelf);
		int tip = tips.tipCounter, cloudTip = cloud.tipCounter;
		Run ("wait 6");
		Assert.NotEqual (tip, tips.tipCounter);
		Assert.NotEqual (cloudTip, cloud.tipCounter);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void ShareAScreenshot ()
	{
		Harness.NewRun ();
		// A share whose Java call fails lets a later press share again.
		AndroidJavaObject.FailingMethod = "startActivity";
		Run ("click Share Button");
		Run ("wait 2");
		Assert.Single (Harness.Errors ());
		AndroidJavaObject.FailingMethod = null;
		AndroidJavaObject.Calls.Clear ();
		Run ("click Share Button");
		Run ("wait 2");
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "screenshot.png")));
		Assert.Contains (AndroidJavaObject.Calls, c => c.Contains ("startActivity"));
		Assert.Single (Harness.Errors ());
	}
}
