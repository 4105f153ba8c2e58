using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Edge cases the scene tests leave out (card prices and effects, a bonus roll, the left portal), played through the scenes.</summary>
public class EdgeCaseTests
{
	static Card_Script[] Cards (Game_Controller gc, string name)
	{
		return gc.cardManager.deck.Select (c => c.GetComponent<Card_Script> ()).Where (c => c.name == name).ToArray ();
	}

	// A tap on a card in hand (the deck's cards share names, so the Player's click could pick an undealt one).
	static void Tap (Card_Script card)
	{
		card.GetComponent<Button> ().onClick.Invoke ();
		Harness.Run ("wait 3");
	}

	[Fact]
	public void CoinsUpAtLevel1PaysItsShareAboveTheMinimumOf1 ()
	{
		Game_Controller gc = Harness.NewRun (";;;;;;;;;;;;;;;");
		// 30% of 5 coins is 1, above level 1's minimum of 1.
		PlayerPrefs.SetInt ("coins", 5);
		Tap (Harness.Hand (gc)[0]);
		Assert.Equal (6, PlayerPrefs.GetInt ("coins"));
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void Paladin01RedealsFourCardsAndLosesNone ()
	{
		Game_Controller gc = Harness.NewRun ("CCCCCCCCCCCCCCC");
		Tap (Harness.Hand (gc)[0]);
		Assert.Equal (8, gc.cardManager.cardOnTop);
		// Every card below cardOnTop was burnt or is in hand.
		Assert.All (gc.cardManager.deck.Take (8), c => Assert.True (c.GetComponent<Card_Script> ().cardWasPlayed || c.GetComponent<Card_Script> ().cardPosition > 0));
		Assert.Equal (4, Harness.Hand (gc).Length);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void BonusRollOf1OnlyTraps ()
	{
		Game_Controller gc = Harness.NewRun (GameSceneTests.SelfDeck);
		Harness.Reveal (0, 26);
		PlayerPrefs.SetInt ("SoundsOn", 1);
		int seed = 0;
		do {
			UnityEngine.Random.InitState (++seed);
		} while (UnityEngine.Random.Range (1, 9) != 1);
		UnityEngine.Random.InitState (seed);
		int life = gc.playerLifeAmount;
		Harness.Run ("click Magic Mirror(Clone)");
		Assert.Equal (life - 1, gc.playerLifeAmount);
		// The final else's sound is not played after the trap.
		Assert.NotEqual ("wreckshuffle01", GameObject.Find ("SoundsFX").GetComponent<AudioSource> ().clip.name);
		Assert.Empty (Harness.Errors ());
	}

	[Fact]
	public void LeftPortalStaysDiscoveredAfterItsTrophyIsClaimed ()
	{
		Harness.Boot ();
		PlayerPrefs.SetString ("bosses", "0000000000000003");
		Harness.Restart ();
		Assert.NotNull (GameObject.Find ("Portal Left Discovered"));
		Assert.Null (GameObject.Find ("Portal Left Undiscovered"));
	}

	[Fact]
	public void BaseAndTPChangeCardsCostTheirLevelsPrice ()
	{
		// BASE (card 1) at level 2 costs 20 coins; TPCHANGE (card 13) at level 3 costs 1.
		Game_Controller gc = Harness.NewRun ("11111111111111=", "31111111111141111110000000000000000");
		Assert.All (Cards (gc, "Card BASE"), c => Assert.Equal (20, c.priceCoins));
		Assert.Equal (1, Cards (gc, "Card TPCHANGE")[0].priceCoins);
		PlayerPrefs.SetInt ("coins", 100);
		Tap (Harness.Hand (gc).First (c => c.name == "Card BASE"));
		Assert.Equal (80, PlayerPrefs.GetInt ("coins"));
		Assert.Empty (Harness.Errors ());
	}
}
