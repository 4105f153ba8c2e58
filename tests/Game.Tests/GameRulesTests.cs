using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules Game_Controller settles (attack exchange, statuses, card prices, death), each played in the Game scene.</summary>
public class GameRulesTests
{
	// A run with the boss of room 1 revealed by a tap on its key tile.
	static Game_Controller RunWithBossInFront()
	{
		Game_Controller gc = Harness.NewRun();
		GameObject keyTile = GameObject.Find("Room").GetComponent<Dungeon_Room>().roomArrayV
			.First(t => t.GetComponent<Tile_script>().itemsID == 1);
		Harness.Run("click " + keyTile.name);
		Assert.False(gc.monsterHidden);
		Assert.True(GameObject.Find("Attack Button") != null);
		return gc;
	}

	[Fact]
	public void Attack_DefenceTakesTheBlowFirst_ThenLife_AndTheBossAnswers()
	{
		Game_Controller gc = RunWithBossInFront();
		gc.pAValue = 3;
		gc.pDValue = 1;
		gc.bDValue = 2;
		gc.bAValue = 2;
		gc.bossLifeAmount = gc.bossLifeAmountMax = 5;
		int life = gc.playerLifeAmount;

		Harness.Run("click Attack Button");
		Harness.Run("wait 1");

		// 3 against defence 2: the shield is used up and 1 comes off the boss's life.
		Assert.Equal(0, gc.bDValue);
		Assert.Equal(4, gc.bossLifeAmount);
		// The boss's 2 against the hero's defence 1: the shield goes and 1 life is lost.
		Assert.Equal(0, gc.pDValue);
		Assert.Equal(life - 1, gc.playerLifeAmount);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void Poison_TakesOneLifeEachTurn()
	{
		Game_Controller gc = RunWithBossInFront();
		gc.pDValue = 50;
		gc.pPoisoned = 2;
		int life = gc.playerLifeAmount;

		Harness.Run("click Attack Button");
		Harness.Run("wait 1");

		Assert.Equal(1, gc.pPoisoned);
		Assert.Equal(life - 1, gc.playerLifeAmount);
		Assert.Equal("1", gc.poisonCounterText.text);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PlayedCard_PaysItsPrintedPrice()
	{
		// A deck of ATTACK cards only, so one is in the hand.
		Game_Controller gc = Harness.NewRun("222222222222222");
		foreach (Card_Script attack in gc.cardManager.deck.Select(c => c.GetComponent<Card_Script>())) {
			attack.priceCoins = 5;
			attack.priceRed = 1;
		}
		PlayerPrefs.SetInt("coins", 12);
		gc.tPowerRed = 3;
		int before = gc.pAValue;

		Harness.Run("click Card ATTACK");

		Assert.Equal(before + 1, gc.pAValue);
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Assert.Equal(2, gc.tPowerRed);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void Death_EndsTheRun_MapShowsIt_StatisticsPayGems()
	{
		Game_Controller gc = RunWithBossInFront();
		PlayerPrefs.SetInt("saveContinue", 5);
		gc.playerLifeAmount = 1;
		gc.pDValue = 0;
		gc.pAValue = 1;
		gc.bDValue = 5;
		gc.bAValue = 3;
		gc.gameKills = 150;

		Harness.Run("click Attack Button");
		Harness.Run("wait 2");

		Assert.Equal(0, gc.playerLifeAmount);
		Assert.Equal(0, PlayerPrefs.GetInt("saveContinue"));
		Assert.Equal(150, PlayerPrefs.GetInt("killsRecord"));
		Assert.True(GameObject.Find("Map End") != null);

		int gems = PlayerPrefs.GetInt("gems");
		Harness.Run("click Map End");
		Harness.Run("wait 3");
		// 150 kills alone score 150 and more: at least one gem of bonus.
		Assert.True(PlayerPrefs.GetInt("gems") > gems);
		Assert.True(gc.exitToMainMenuButton.GetComponent<Button>().interactable);
		Assert.Empty(Harness.Errors());
	}

	// The boss's skill sign switched to boss `id` (its countdown as ActivateSkill sets it).
	static void BossSkill(Game_Controller gc, int id)
	{
		gc.bossSkill.DeactivateSkill();
		gc.bossID = id;
		gc.bossSkill.ActivateSkill(id);
	}

	[Fact]
	public void BossSkill_TakesItsLifeOnce()
	{
		// Boss 4's skill: the third blow on the hero's shield takes 1 life, and the loss does not fire it again.
		Game_Controller gc = RunWithBossInFront();
		BossSkill(gc, 4);
		gc.pDValue = 9;
		gc.bDValue = 9;
		int life = gc.playerLifeAmount;

		for (int i = 0; i < 3; i++)
			Harness.Run("click Attack Button");

		Assert.Equal(life - 1, gc.playerLifeAmount);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void Attack_AMinionHiredInTheExchange_LetsTheTurnEnd()
	{
		// Boss 16's skill, its countdown at 1, fires on the hero's strike that the boss reflects onto the shield.
		Game_Controller gc = RunWithBossInFront();
		BossSkill(gc, 16);
		gc.bossSkill.waitingTime = 1;
		gc.reflectEffBoss.SetActive(true);
		gc.pDValue = 9;

		Harness.Run("click Attack Button");

		Assert.True(gc.minion);
		Assert.DoesNotContain("covers the screen", Harness.Run("click Attack Button"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void Fireball_KillsTheMinion_ItsDeathPlays()
	{
		Game_Controller gc = Harness.NewRun("333333333333333");
		Harness.Reveal(0, 15);

		Harness.Run("click Card FIREBALL");
		Assert.False(gc.minion);
		Assert.Equal(1, gc.gameKills);
		// It lies dying a moment, then goes.
		Assert.NotNull(GameObject.FindGameObjectWithTag("minion"));
		Harness.Run("wait 2");
		Assert.Null(GameObject.FindGameObjectWithTag("minion"));
		Assert.Empty(Harness.Errors());
	}
}
