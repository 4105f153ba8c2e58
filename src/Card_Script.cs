/*
 * Drives one card object in the menu and in a run: it reads the card's level from the saved
 * "cardsColl1" string, shows a level frame and price tags, ties its button to the matching
 * Cards_Manager effect by object name, and animates the card through the hand. Start finds its
 * managers by scene name and then calls CardLevel, which calls PriceOfCard, so the prices follow
 * the level just read. The motion coroutines share originalRotation, originalSize and
 * cardPosition: MoveCard deals or hides, CardPlayed sends the card to the centre and asks
 * Cards_Manager for the next card, and IncorrectPlay, CardToCenter, CardToDiscard, BackupCard and
 * ShowNextCard end by releasing the Game_Controller's blocking canvas. Levelling up spends the
 * saved "gems" total, writes the new level back through Cards_Manager, and plays an anvil
 * animation on a copy of the card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

public class Card_Script : MonoBehaviour
{
	public bool item;

	//barbarian bonus
	public bool specialAnim;

	//back up bonus/penalty
	public Vector3 randomPosition;

	/// <summary>
	/// CardLevel toggles this button when gControl is set, and LevelUpCard switches it off on the
	/// anvil copy so the preview shows no button.
	/// </summary>
	public GameObject levelUpButton;

	/// <summary>
	/// gControl and cardManager are looked up by object name in Start only when the active scene is
	/// "Game"; elsewhere they keep whatever the prefab holds, and ShowCard, CardPlayed and
	/// LevelUpCard use them without checks.
	/// </summary>
	public Game_Controller gControl;
	public Cards_Manager cardManager;
	/// <summary>
	/// Found in Start only in the "Menu" scene; the click added by DeckButtListener calls into it.
	/// </summary>
	public CardCollectionManager cCManager;

	public GameObject glassHours;
	/// <summary>
	/// Anvil effect prefab; LevelUpCard, LevelUpCardInMenu and CardNowOwned look up a child named
	/// "CanvasForCard", a SkeletonAnimation and a Text inside it.
	/// </summary>
	public GameObject fireworks01;

	/// <summary>
	/// Spawned as a child of the card when it lands in CardToCenter and ShowNextCard.
	/// </summary>
	public GameObject dust;

	/// <summary>
	/// Counts from 1: character cardID - 1 of the saved "cardsColl1" string holds this card's
	/// level, so ID 1 reads character 0. ID 666 skips that read and can never be levelled; ID 19
	/// gets its coin price from the player's whole coin balance in PriceOfCard.
	/// </summary>
	public int cardID;
	/// <summary>
	/// Hand slot 1 to 4 given by MoveCard; 0 means no slot, and CardToCenter and BackupCard set it
	/// back to 0 once the card leaves the hand.
	/// </summary>
	public int cardPosition;
	/// <summary>
	/// Set by CardPlayed and BackupCard; nothing in this class clears it.
	/// </summary>
	public bool cardWasPlayed;
	/// <summary>
	/// Deck cards with this flag are left out of the BackupCard shuffle.
	/// </summary>
	public bool removeFromDeck;

	/// <summary>
	/// Set to identity in Start whatever the prefab rotation was; every animation eases or snaps
	/// back to it.
	/// </summary>
	public Quaternion originalRotation;
	// The HideCard run started last, so a deal can stop it.
	IEnumerator hiding;
	/// <summary>
	/// Scale captured in Start; CardToCenter, CardToDiscard and ShowNextCard scale relative to it
	/// and restore it at the end.
	/// </summary>
	public Vector3 originalSize;

	//Card level.
	public GameObject cardLevel1;
	public GameObject cardLevel2;
	public GameObject cardLevel3;
	/// <summary>
	/// 0 to 3, from the saved digits '1' to '4'; it picks the frame, the row of the price table and
	/// the next level price.
	/// </summary>
	public int cardLevel;

	/// <summary>
	/// Frame instance made by CardLevel for levels 1 to 3; it stays null at level 0.
	/// </summary>
	public GameObject currentLevelFrame;

	/// <summary>
	/// Gem cost to reach levels 1, 2 and 3, charged while cardLevel is 0, 1 and 2 respectively.
	/// </summary>
	public int level1Price = 100;
	public int level2Price = 500;
	public int level3Price = 1000;

	/// <summary>
	/// Current costs per currency, filled by PriceOfCard; each cost above zero gets its own price
	/// tag in CardLevel.
	/// </summary>
	public int priceGems;
	public int priceCoins;
	public int priceRed;
	public int priceYellow;
	public int priceBlue;
	public int priceGreen;

	/// <summary>
	/// Price tag prefabs; each needs a Text among its children to show the number.
	/// </summary>
	public GameObject	goGemPrice;
	public GameObject	goCoinsPrice;
	public GameObject	goRedPrice;
	public GameObject	goYellowPrice;
	public GameObject	goBluePrice;
	public GameObject	goGreenPrice;

	/// <summary>
	/// The scene name decides which managers are found: "Game" wires gControl and cardManager,
	/// "Menu" wires cCManager and the deck click, and other scenes find neither. CardLevel comes
	/// last because its Level Up Button step needs gControl.
	/// </summary>
	private void Start()
    {
		originalRotation = Quaternion.identity;
		originalSize = transform.localScale;
		if (SceneManager.GetActiveScene().name == "Game")
		{
			cardManager = GameObject.Find("Cards Manager").GetComponent<Cards_Manager>();
			gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
		}
		if (SceneManager.GetActiveScene().name == "Menu")
		{
			cCManager = GameObject.Find("Card Collection Manager").GetComponent<CardCollectionManager>();
			DeckButtListener(cardID);
		}
		CardLevel();
	}

	//in the tutorial cards stay at the basic level
	public void CardLevel()
	{
		// Only the read of the saved level is skipped in the tutorial; prices and tags are still
		// built from whatever cardLevel holds.
		if (SceneManager.GetActiveScene().name != "Tutorial")
		{
			int index = cardID - 1; //we use it, because index starts from 0
			//here we use it because ID should start from 1
			if (cardID != 666)
				switch (PlayerPrefs.GetString("cardsColl1")[index])
				{
					// Example: cardID 3 reads character index 2; a '3' there gives cardLevel 2 and
					// a level-2 frame. Any other character leaves cardLevel and currentLevelFrame
					// as they were.
					case '1':
						cardLevel = 0;
						break;

					case '2':
						cardLevel = 1;
						currentLevelFrame = Instantiate(cardLevel1, transform);
						break;

					case '3':
						cardLevel = 2;
						currentLevelFrame = Instantiate(cardLevel2, transform);
						break;

					case '4':
						cardLevel = 3;
						currentLevelFrame = Instantiate(cardLevel3, transform);
						break;
				}
		}
		//create price prefabs
		PriceOfCard();
		// Tags are made only for currencies with a positive cost, in the order gems, coins, red,
		// yellow, blue, green, each as a child of the card.
		if (priceGems > 0)
		{
			GameObject tempGem = Instantiate(goGemPrice, transform);
			tempGem.GetComponentInChildren<Text>().text = "" + priceGems;
		}
		if (priceCoins > 0)
		{
			GameObject tempCoins = Instantiate(goCoinsPrice, transform);
			tempCoins.GetComponentInChildren<Text>().text = "" + priceCoins;
		}
		if (priceRed > 0)
		{
			GameObject tempRed = Instantiate(goRedPrice, transform);
			tempRed.GetComponentInChildren<Text>().text = "" + priceRed;
		}
		if (priceYellow > 0)
		{
			GameObject tempYellow = Instantiate(goYellowPrice, transform);
			tempYellow.GetComponentInChildren<Text>().text = "" + priceYellow;
		}
		if (priceBlue > 0)
		{
			GameObject tempBlue = Instantiate(goBluePrice, transform);
			tempBlue.GetComponentInChildren<Text>().text = "" + priceBlue;
		}
		if (priceGreen > 0)
		{
			GameObject tempGreen = Instantiate(goGreenPrice, transform);
			tempGreen.GetComponentInChildren<Text>().text = "" + priceGreen;
		}
		// In a run the Level Up Button shows only while the card, at the level just read, can be levelled.
		if (gControl != null)
			levelUpButton.SetActive(CouldBeLeveled());
	}

	/// <summary>
	/// Gem cost of the next level: 100, 500 and 1000 by default for levels 0, 1 and 2, and 0 at
	/// level 3 or any other value.
	/// </summary>
	public int NextLevelPrice()
	{
		if (cardLevel == 0)
			return level1Price;
		else if (cardLevel == 1)
			return level2Price;
		else if (cardLevel == 2)
			return level3Price;
		else
			return 0;
	}


	/// <summary>
	/// True only when the saved gem total covers the price for the current level; level 3, any
	/// other level value and cardID 666 give false. Example: level 1 with 499 gems gives false,
	/// with 500 gems gives true.
	/// </summary>
	public bool CouldBeLeveled()
	{
		if (cardID != 666) //cannot be levelled up - so to say dummy cards
		{
			if (cardLevel == 0 && PlayerPrefs.GetInt("gems") >= level1Price)
				return true;
			else if (cardLevel == 1 && PlayerPrefs.GetInt("gems") >= level2Price)
				return true;
			else if (cardLevel == 2 && PlayerPrefs.GetInt("gems") >= level3Price)
				return true;
			else
				return false;
		}
		else
			return false;
	}

	/// <summary>
	/// Spends gems, saves the new level and plays the anvil animation in a run; it needs gControl
	/// and cardManager, which are only found in the "Game" scene.
	/// </summary>
	public void LevelUpCard()
	{
		SoundsFX.Instance.Play("anvil01");
		SoundsFX.Instance.Play("magic01");

		string cardsColl = PlayerPrefs.GetString("cardsColl1");
		int index = cardID - 1;
		// levelChar is the saved digit; the branches below charge the price for moving up from it,
		// and '0' is treated as '1'.
		char levelChar = cardsColl[index];
		int theGems = PlayerPrefs.GetInt("gems");

		if (levelChar == '0' || levelChar == '1')
		{
			levelChar = '1';
			theGems -= level1Price;
		}
		else if (levelChar == '2')
		{
			theGems -= level2Price;
		}
		else if (levelChar == '3')
		{
			theGems -= level3Price;
		} else if (levelChar == '4') //already level 4 card
		{
			//do nothing
		}
		// The gem total is saved without a lower bound: the Level Up Button shows only while
		// CouldBeLeveled holds (CardLevel, Game_Controller.RefreshCards).
		PlayerPrefs.SetInt("gems", theGems);
		gControl.UpdateGems();
		
		// The char is widened to its character code and incremented, so '2' becomes the code of
		// '3'; ChangeCardStatus receives that code for this card's index.
		int newLevelChar = levelChar;
		newLevelChar++;
		cardManager.ChangeCardStatus("collection1", index, newLevelChar);

		// The anvil is parented to "Game UI" and sorts its own canvas; the card copy goes on its
		// "CanvasForCard" child so it draws inside the effect.
		GameObject anvil = Instantiate(fireworks01, GameObject.Find("Game UI").transform);
		anvil.GetComponent<Canvas>().overrideSorting = true;
		GameObject cardOnCanvas = anvil.transform.Find("CanvasForCard").gameObject;


		cardOnCanvas.GetComponent<Canvas>().overrideSorting = true;
		// Instantiate copies this card with its children, including the old frame and price tags.
		// The copy's script is disabled, so Unity never calls its Start and it does not read the
		// level again or add more frames and tags; raycasts and the button are off so the preview
		// can't be clicked.
		Card_Script cardUnderAnvil = Instantiate(this, cardOnCanvas.transform);
		cardUnderAnvil.name = "CardUnderMagicHammer";
		cardUnderAnvil.enabled = false;
		cardUnderAnvil.transform.position = new Vector3(0, 0, 0);
		cardUnderAnvil.tag = "previewObject";
		cardUnderAnvil.GetComponent<Image>().raycastTarget = false;
		cardUnderAnvil.GetComponent<Button>().enabled = false;
		cardUnderAnvil.levelUpButton.SetActive(false);

		// Old frames on the copy are found by tag and hidden: only objects whose parent is named
		// "CardUnderMagicHammer" and whose own name contains "Card Level" are switched off.
		// FindGameObjectsWithTag returns active objects only.
		GameObject[] levelFrames = GameObject.FindGameObjectsWithTag("cardlevel");
		
		for (int i = 0; i < levelFrames.Length; i++)
		{
			if (levelFrames[i].transform.parent.name == cardUnderAnvil.name)
			{
				if (levelFrames[i].name.Contains("Card Level"))
					levelFrames[i].SetActive(false);
			}
		}
		

		// ChangeCardStatus has reread cardLevel (SetCardLevels), so the frame animation picked
		// here is the one for the new level.
		if (cardLevel == 1)
			Instantiate(cardManager.level1FrameAnim, cardUnderAnvil.transform);
		else if (cardLevel == 2)
			Instantiate(cardManager.level2FrameAnim, cardUnderAnvil.transform);
		else if (cardLevel == 3)
			Instantiate(cardManager.level3FrameAnim, cardUnderAnvil.transform);

		// The level-up clip plays once; its Complete handler queues the looping "Idle1" and writes
		// the card name for the level now held in cardLevel.
		Spine.AnimationState.TrackEntryDelegate update = delegate { };
		update += delegate {
			anvil.GetComponentInChildren<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);
			anvil.GetComponentInChildren<Text>().text = cardManager.CardName(cardID, cardLevel);
		};

		anvil.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Level Up1", false).Complete += update;

	}

	/// <summary>
	/// Plays the same anvil effect in the menu info box without touching gems or saved levels. The
	/// copy is not disabled here, and the name shown uses the copy's cardLevel.
	/// </summary>
	public void LevelUpCardInMenu()
	{
		GameObject anvil = Instantiate(fireworks01, GameObject.Find("Infobox Menu").transform);
		anvil.GetComponent<Canvas>().overrideSorting = true;
		// The effect is halved and the card copy grown by 10 percent inside it, so the card shows
		// at 0.5 × 1.1 = 0.55 of the scale it would have under an unscaled effect.
		anvil.transform.localScale /= 2;

		GameObject cardOnCanvas = anvil.transform.Find("CanvasForCard").gameObject;


		cardOnCanvas.GetComponent<Canvas>().overrideSorting = true;
		Card_Script cardUnderAnvil = Instantiate(this, cardOnCanvas.transform);
		cardUnderAnvil.transform.localScale *= 1.1f;
		// Whatever tint the source Image has, the copy shows untinted.
		cardUnderAnvil.GetComponent<Image>().color = Color.white;
		cardUnderAnvil.name = "CardUnderMagicHammer";
		cardUnderAnvil.tag = "previewObject";
		cardUnderAnvil.GetComponent<Image>().raycastTarget = false;
		cardUnderAnvil.GetComponent<Button>().enabled = false;
		
		Spine.AnimationState.TrackEntryDelegate update = delegate { };
		update += delegate {
			anvil.GetComponentInChildren<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);
			// The collection manager is looked up by name when the clip completes, not when the
			// effect starts.
			anvil.GetComponentInChildren<Text>().text = GameObject.Find("Card Collection Manager").GetComponent<CardCollectionManager>().
			CardName(cardID, cardUnderAnvil.cardLevel);
		};

		anvil.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Level Up1", false).Complete += update;

	}




	/// <summary>
	/// Replaces every click listener with one Cards_Manager effect chosen by exact match of the
	/// object name. A name not listed, for example one still carrying Unity's "(Clone)" suffix,
	/// leaves the button with no listener. The colour up and down variants share one handler each,
	/// and the coin cards pass fixed amounts of 10 and 5.
	/// </summary>
	public void AddButtListener(int id)
	{
		gameObject.GetComponent<Button>().onClick.RemoveAllListeners();

		if (name == "Card TEST")
		{
			print("Adding listener to TEST card.");
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardTest(gameObject); });
		}

		if (name == "Card ATTACK")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Attack(gameObject); });
		}

		if (name == "Card FIREBALL")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Fireball(gameObject); });
		}

		if (name == "Card MAGIC SHIELD")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.MagicShield(gameObject); });
		}

		if (name == "Card MAGNET")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Magnet(gameObject); });
		}

		if (name == "Card DETECTION")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Detection(gameObject); });
		}

		if (name == "Card SLEEP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Sleep(gameObject); });
		}

		if (name == "Card REGENERATION")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Regeneration(gameObject); });
		}

		if (name == "Card VAMPIRISE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Vampirise(gameObject); });
		}

		if (name == "Card BASE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Base(gameObject); });
		}

		if (name == "Card MERCENARY")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Mercenary(gameObject); });
		}

		if (name == "Card COINSUP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CoinsUp(gameObject); });
		}

		if (name == "Card REFLECTION")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Reflection(gameObject); });
		}

		if (name == "Card TPCHANGE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.TPChange(gameObject); });
		}

		if (name == "Card BOSSATTACK")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.BossAttack(gameObject); });
		}

		if (name == "Card BOSSDEFF")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.BossDeff(gameObject); });
		}

		if (name == "Card BARBAR01")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Barbar01(gameObject); });
		}

		if (name == "Card THIEF01")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Thief01(gameObject); });
		}

		if (name == "Card SORCERER01")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Sorcerer01(gameObject); });
		}

		if (name == "Card PALADIN01")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Paladin01(gameObject); });
		}

		if (name == "Card REDDOWN" || name == "Card GREENDOWN" || name == "Card BLUEDOWN" || name == "Card YELLOWDOWN")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardTPDown(gameObject); });
		}

		if (name == "Card REDUP" || name == "Card GREENUP" || name == "Card BLUEUP" || name == "Card YELLOWUP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardTPUp(gameObject); });
		}

		if (name == "Card 10COINSDOWN")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardCoinsDown(gameObject, 10); });
		}

		if (name == "Card 5COINSUP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardCoinsUp(gameObject, 5); });
		}

		if (name == "Card BACKUP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Backup(gameObject); });
		}

		//level 2

		if (name == "Card BALANCE")
        {
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Balance(gameObject); });
		}

		if (name == "Card CARDSHRED")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.CardShred(gameObject); });
		}

		if (name == "Card DEADARM")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.DeadArm(gameObject); });
		}

		if (name == "Card EVILBLOOD")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.EvilBlood(gameObject); });
		}

		if (name == "Card FAIRPLAY")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.FairPlay(gameObject); });
		}

		if (name == "Card GODMODE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.GodMode(gameObject); });
		}

		if (name == "Card HEALINGSPREE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.HealingSpree(gameObject); });
		}

		if (name == "Card MAXLIFEUP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.MaxLifeUp(gameObject); });
		}

		if (name == "Card MERCENARYPLUS")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.MercenaryPlus(gameObject); });
		}

		if (name == "Card MINIONFATALKILL")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.MinionFatalKill(gameObject); });
		}

		if (name == "Card NIGHTSHADOW")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.NightShadow(gameObject); });
		}

		if (name == "Card PARALYZE")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Paralyze(gameObject); });
		}

		if (name == "Card POISONSTAB")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.PoisonStab(gameObject); });
		}

		if (name == "Card SWAP")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Swap(gameObject); });
		}

		if (name == "Card WENDIGO")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Wendigo(gameObject); });
		}
		//For testing purposes only
		if (name == "Card ATTACK Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Attack(gameObject); });
		}

		if (name == "Card FIREBALL Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Fireball(gameObject); });
		}

		if (name == "Card MAGIC SHIELD Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.MagicShield(gameObject); });
		}

		if (name == "Card MAGNET Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Magnet(gameObject); });
		}

		if (name == "Card DETECTION Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Detection(gameObject); });
		}

		if (name == "Card SLEEP Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Sleep(gameObject); });
		}

		if (name == "Card REGENERATION Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Regeneration(gameObject); });
		}

		if (name == "Card VAMPIRISE Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Vampirise(gameObject); });
		}

		if (name == "Card BASE Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Base(gameObject); });
		}

		if (name == "Card MERCENARY Copy")
		{
			gameObject.GetComponent<Button>().onClick.AddListener(delegate { cardManager.Mercenary(gameObject); });
		}
	}

	/// <summary>
	/// Adds a click that opens the collection menu for this card without clearing earlier
	/// listeners; the listener reads the cardID field at click time.
	/// </summary>
	public void DeckButtListener(int id)
	{
		gameObject.GetComponent<Button>().onClick.AddListener(delegate { cCManager.ShowCardMenu(cardID); });
	}

	/// <summary>
	/// Runs the same name-to-effect mapping as AddButtListener directly, for playing the card
	/// without a click. The " Copy" names are not matched here, so for those this does nothing.
	/// </summary>
	public void PlayThisCard()
	{
		if (name == "Card TEST")
		{ 
			cardManager.CardTest(gameObject);
		}

		if (name == "Card ATTACK")
		{
			cardManager.Attack(gameObject);
		}

		if (name == "Card FIREBALL")
		{
			cardManager.Fireball(gameObject);
		}

		if (name == "Card MAGIC SHIELD")
		{
			cardManager.MagicShield(gameObject);
		}

		if (name == "Card MAGNET")
		{
			cardManager.Magnet(gameObject);
		}

		if (name == "Card DETECTION")
		{
			cardManager.Detection(gameObject);
		}

		if (name == "Card SLEEP")
		{
			cardManager.Sleep(gameObject);
		}

		if (name == "Card REGENERATION")
		{
			cardManager.Regeneration(gameObject);
		}

		if (name == "Card VAMPIRISE")
		{
			cardManager.Vampirise(gameObject);
		}

		if (name == "Card BASE")
		{
			cardManager.Base(gameObject);
		}

		if (name == "Card MERCENARY")
		{
			cardManager.Mercenary(gameObject);
		}

		if (name == "Card COINSUP")
		{
			cardManager.CoinsUp(gameObject);
		}

		if (name == "Card REFLECTION")
		{
			cardManager.Reflection(gameObject);
		}

		if (name == "Card TPCHANGE")
		{
			cardManager.TPChange(gameObject);
		}

		if (name == "Card BOSSATTACK")
		{
			cardManager.BossAttack(gameObject);
		}

		if (name == "Card BOSSDEFF")
		{
			cardManager.BossDeff(gameObject);
		}

		if (name == "Card BARBAR01")
		{
			cardManager.Barbar01(gameObject);
		}

		if (name == "Card THIEF01")
		{
			cardManager.Thief01(gameObject);
		}

		if (name == "Card SORCERER01")
		{
			cardManager.Sorcerer01(gameObject);
		}

		if (name == "Card PALADIN01")
		{
			cardManager.Paladin01(gameObject);
		}

		if (name == "Card REDDOWN" || name == "Card GREENDOWN" || name == "Card BLUEDOWN" || name == "Card YELLOWDOWN")
		{
			cardManager.CardTPDown(gameObject);
		}

		if (name == "Card REDUP" || name == "Card GREENUP" || name == "Card BLUEUP" || name == "Card YELLOWUP")
		{
			cardManager.CardTPUp(gameObject);
		}

		if (name == "Card 10COINSDOWN")
		{
			cardManager.CardCoinsDown(gameObject, 10);
		}

		if (name == "Card 5COINSUP")
		{
			cardManager.CardCoinsUp(gameObject, 5);
		}

		if (name == "Card BACKUP")
		{
			cardManager.Backup(gameObject);
		}


		//level 2 copies

		if (name == "Card BALANCE")
		{
			cardManager.Balance(gameObject);
		}

		if (name == "Card CARDSHRED")
		{
			cardManager.CardShred(gameObject);
		}

		if (name == "Card DEADARM")
		{
			cardManager.DeadArm(gameObject);
		}

		if (name == "Card EVILBLOOD")
		{
			cardManager.EvilBlood(gameObject);
		}

		if (name == "Card FAIRPLAY")
		{
			cardManager.FairPlay(gameObject);
		}

		if (name == "Card GODMODE")
		{
			cardManager.GodMode(gameObject);
		}

		if (name == "Card HEALINGSPREE")
		{
			cardManager.HealingSpree(gameObject);
		}

		if (name == "Card MAXLIFEUP")
		{
			cardManager.MaxLifeUp(gameObject);
		}

		if (name == "Card MERCENARYPLUS")
		{
			cardManager.MercenaryPlus(gameObject);
		}

		if (name == "Card MINIONFATALKILL")
		{
			cardManager.MinionFatalKill(gameObject);
		}

		if (name == "Card NIGHTSHADOW")
		{
			cardManager.NightShadow(gameObject);
		}

		if (name == "Card PARALYZE")
		{
			cardManager.Paralyze(gameObject);
		}

		if (name == "Card POISONSTAB")
		{
			cardManager.PoisonStab(gameObject);
		}

		if (name == "Card SWAP")
		{
			cardManager.Swap(gameObject);
		}

		if (name == "Card WENDIGO")
		{
			cardManager.Wendigo(gameObject);
		}
	}

	/// <summary>
	/// Records the hand slot, then hides or deals. Hiding waits one sixth of the delay: a delay of
	/// 0.6 waits 0.1 s before HideCard moves anything. Dealing first snaps the card to "Cards
	/// Hideout" at its base rotation, so ShowCard flies it in from there.
	/// </summary>
	public void MoveCard(bool hide, float delay, Vector3 where, int position)
    {
		cardPosition = position;
		if (hide)
			StartCoroutine(hiding = HideCard(delay/6));
		else
        {
			// A hide still in progress is stopped, so it no longer snaps the card to the hideout.
			if (hiding != null) StopCoroutine(hiding);
			transform.position = GameObject.Find("Cards Hideout").transform.position;
			transform.rotation = originalRotation;
			
			StartCoroutine(ShowCard(delay, where));
		}
    }

    /// <summary>
    /// The Image stops taking raycasts so the card can't be clicked twice, the boss skill is told,
    /// the hero plays a cast clip that falls back to "Idle1", and CardToCenter then moves the card
    /// and refills its slot.
    /// </summary>
    public void CardPlayed()
    {
		GetComponent<Image>().raycastTarget = false;
		cardWasPlayed = true;
		gControl.bossSkill.CheckSkill("cardplayed");
		SoundsFX.Instance.Play("magic02");

		// specialAnim is a one-shot flag: when set, the hero plays "Special01" instead of "Spell"
		// and the flag is cleared, so the next card plays the normal clip.
		if (!specialAnim)
			GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Spell", false).Complete += delegate { 
				GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);

			};
		else
		{
			specialAnim = false;
			GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Special01", false).Complete += delegate {
				GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);

			};
		}


		StartCoroutine(CardToCenter());
	}

    /// <summary>
    /// Snaps the card back to its slot anchor in Cards_Manager; a cardPosition outside 1 to 4
    /// leaves it where it is. ShakeCard releases the blocking canvas when it finishes.
    /// </summary>
    public void IncorrectPlay()
    {
		//get back to position it came from

		//position where card were
		//not where it is now, because when it is played, it moves to the center
		if (cardPosition == 1)
		{
			transform.position = cardManager.cardPosition1.transform.position;
		}
		else if (cardPosition == 2)
		{
			transform.position = cardManager.cardPosition2.transform.position;
		}
		else if (cardPosition == 3)
		{
			transform.position = cardManager.cardPosition3.transform.position;
		}
		else if (cardPosition == 4)
		{
			transform.position = cardManager.cardPosition4.transform.position;
		}

		SoundsFX.Instance.Play("incorrect01");
		StartCoroutine(ShakeCard());
	}

	/// <summary>
	/// Overrides the coin cost for a few cards by name and level and returns the coin cost, changed
	/// or not. Base cards cost 40 - 10 × level, so level 2 costs 20 and level 3 costs 10; TPCHANGE
	/// costs 5, 4, 2 and 1 for levels 0 to 3.
	/// </summary>
	public int SetPriceByLevel()
	{
		if (name == "Card BASE" || name == "card001_01" || name == "Card BASE Copy" || name == "card001_02")
		{
			priceCoins = 40 - (cardLevel * 10);
		}

		if (name == "Card TPCHANGE" || name == "card013_01")
		{
			if (cardLevel == 0)
				priceCoins = 5;
			else if (cardLevel == 1)
				priceCoins = 4;
			else if (cardLevel == 2)
				priceCoins = 2;
			else if (cardLevel == 3)
				priceCoins = 1;
		}

		return priceCoins;
	}

	/// <summary>
	/// SetPriceByLevel runs first so its coin value sits in priceCoins before
	/// DifferentPriceByLevels copies the fields; for names that table does not cover, the copied
	/// values come straight back and the override survives. The table's order is gems, coins, red,
	/// green, blue, yellow, which differs from the field order.
	/// </summary>
	public void PriceOfCard()
	{
		//check card level at first - this is different method
		SetPriceByLevel();
		priceGems = DifferentPriceByLevels(cardLevel)[0];
		priceCoins = DifferentPriceByLevels(cardLevel)[1];
		priceRed = DifferentPriceByLevels(cardLevel)[2];
		priceGreen = DifferentPriceByLevels(cardLevel)[3];
		priceBlue = DifferentPriceByLevels(cardLevel)[4];
		priceYellow = DifferentPriceByLevels(cardLevel)[5];
		// ID 19 overrides any table value: its coin price equals the saved coin balance at the
		// moment this runs.
		if (cardID == 19)
			priceCoins = PlayerPrefs.GetInt("coins");
	}

	


	/// <summary>
	/// Starts from the current price fields and overwrites all six slots only when the name
	/// contains one of the listed card names and level is 0 to 3; otherwise the fields come back
	/// unchanged. Contains also matches suffixed names such as "(Clone)". Each listed card is free
	/// at level 3. Example: MAXLIFEUP at level 1 costs 50 coins, 1 red and 1 green.
	/// </summary>
	public int[] DifferentPriceByLevels(int level)
	{
		//array to return
		int[] allPrices = new int[] { priceGems, priceCoins, priceRed, priceGreen, priceBlue, priceYellow };
		if (name.Contains("Card SWAP"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 30;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 1;
				allPrices[5] = 0;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 10;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 1;
				allPrices[5] = 0;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 1;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
		} else if (name.Contains("Card MAXLIFEUP"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 2;
				allPrices[3] = 2;
				allPrices[4] = 1;
				allPrices[5] = 1;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 1;
				allPrices[3] = 1;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
		} else if (name.Contains("Card MINIONFATALKILL"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 1;
				allPrices[3] = 1;
				allPrices[4] = 1;
				allPrices[5] = 1;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 1;
				allPrices[3] = 1;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
		} else if (name.Contains("Card FAIRPLAY"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 30;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 2;
				allPrices[5] = 2;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 30;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 1;
				allPrices[5] = 1;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 30;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}

		}
		else if (name.Contains("Card BALANCE"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 2;
				allPrices[3] = 2;
				allPrices[4] = 2;
				allPrices[5] = 2;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 1;
				allPrices[3] = 1;
				allPrices[4] = 1;
				allPrices[5] = 1;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 50;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
		} else if (name.Contains("Card BACKUP"))
		{
			if (level == 0)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 0;
				allPrices[3] = 1;
				allPrices[4] = 0;
				allPrices[5] = 1;
			}
			else if (level == 1)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 1;
			}
			else if (level == 2)
			{
				allPrices[0] = 0;
				allPrices[1] = 20;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
			else if (level == 3)
			{
				allPrices[0] = 0;
				allPrices[1] = 0;
				allPrices[2] = 0;
				allPrices[3] = 0;
				allPrices[4] = 0;
				allPrices[5] = 0;
			}
		}


		return allPrices;
	}

	/// <summary>
	/// Waits, then for half a second pins the card to "Cards Hideout", read again each frame, while
	/// its rotation closes 7 percent of the gap to originalRotation per frame. The step is per
	/// frame, so the end angle depends on frame rate: at 60 fps about 30 steps leave roughly 11
	/// percent of the starting angle.
	/// </summary>
	public IEnumerator HideCard(float delay)
	{
		yield return new WaitForSeconds(delay);
		float timer = 0f;
		do
		{
			transform.position = GameObject.Find("Cards Hideout").transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, originalRotation, 0.07f);
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.5f);
		
		SoundsFX.Instance.Play("card01");
		yield return null;
	}

	public IEnumerator ShowCard(float delay, Vector3 where)
	{
		// interactable is saved before being turned off, so ShowCard leaves it as it found it; a
		// card that was not interactable stays that way.
		bool isInteractable = GetComponent<Button>().interactable;
		GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(delay);
		// A random tilt of up to 5 degrees either way, eased out by the rotation phase.
		transform.Rotate(0f, 0f, Random.Range(-5f, 5f));
		SoundsFX.Instance.Play("card01");
		float timer = 0f;
		do
		{
			// If the player has died mid-flight the card is destroyed; Destroy takes effect at the
			// end of the frame, and the coroutine stops with its object.
			if (gControl.playerLifeAmount <= 0)
				Destroy(gameObject);
			// MoveTowards moves at most 0.6 units per frame, so a long flight can fall short
			// within 0.6 s; the snap to where after both loops sets the final spot.
			transform.position = Vector3.MoveTowards(transform.position, where, 0.6f);
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.6f);
		timer = 0f;
		do
		{
			if (gControl.playerLifeAmount <= 0)
				Destroy(gameObject);
			transform.rotation = Quaternion.Lerp(transform.rotation, originalRotation, 0.3f);
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.3f);
		transform.position = where;
		transform.rotation = originalRotation;
		if (gControl.playerLifeAmount <= 0)
			Destroy(gameObject);
		GetComponent<Button>().interactable = isInteractable;
		gControl.RefreshCards();
		yield return null;
	}

	/// <summary>
	/// Flies the played card to "Cards Show Position", lands it with dust, shrinks it, hands its
	/// slot to NextDeckCard, then parks it at "Cards Mid Hideout" at base rotation and scale and
	/// releases the blocking canvas.
	/// </summary>
	public IEnumerator CardToCenter()
	{
		Quaternion randomRotation = originalRotation;
		// The y and z parts of the identity quaternion are replaced with small random values to
		// give the card a slight random tilt.
		randomRotation.y = Random.Range(0, 0.3f);
		randomRotation.z = Random.Range(-0.1f, 0.1f);
		transform.rotation = randomRotation;
		float timer = 0f;
		do
		{
			// Each frame halves the remaining distance, so after 5 frames about 3 percent of it is
			// left.
			transform.position = Vector3.Lerp(transform.position, GameObject.Find("Cards Show Position").transform.position, 0.5f);
			transform.rotation = Quaternion.Lerp(transform.rotation, randomRotation, 0.6f);
			// Scale is set, not accumulated: a lerp from originalSize to 1.1 × originalSize at 0.6
			// gives a constant 1.06 × originalSize.
			transform.localScale = Vector3.Lerp(originalSize, originalSize * 1.1f, 0.6f);

			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.6f);
		SoundsFX.Instance.Play("card01");

		Instantiate(dust, transform);

		timer = 0f;

		do
		{
			// Each frame closes half the gap to 0.6 × originalSize.
			transform.localScale = Vector3.Lerp(transform.localScale, originalSize * 0.6f, 0.5f);
			transform.rotation = Quaternion.Lerp(transform.rotation, originalRotation, 0.3f);

			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.5f);
		yield return new WaitForSeconds(0.25f);

		// The slot is refilled only once: cardPosition is cleared right after, and a card with no
		// slot (0) triggers no refill.
		if (cardPosition > 0) cardManager.NextDeckCard(cardPosition);
		cardPosition = 0;
		yield return new WaitForSeconds(0.25f);

		//change transform to suit needs
		transform.position = GameObject.Find("Cards Mid Hideout").transform.position;
		transform.rotation = originalRotation;
		transform.localScale = originalSize;

		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();

		yield return null;
	}

	//which means that card effect has failed because of freeze. And we need to set back all raycasts
	//is not destroyed
	public IEnumerator CardToDiscard(float delay, string effect)
	{
		// Whatever the effect, the card ends at "Cards Hideout" with its colour, raycast, rotation
		// and scale restored; only "freeze" takes the freeze path, and any other string takes the
		// fireball path.
		yield return new WaitForSeconds(delay);
		transform.Rotate(0f, 0f, Random.Range(-100f, 100f));
		SoundsFX.Instance.Play("card01");
		// Moving to the last sibling draws the card above its siblings on the UI canvas.
		transform.SetAsLastSibling();
		Color imgColor = GetComponent<Image>().color;
		Color clrBackup = imgColor;
		float speed = 0.1f;
		float timer = 0;
		do
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, originalRotation, speed * 2);
			// MoveTowards starts from originalSize each frame with a step of 0.5, so the scale is
			// one fixed value, not a shrink over time: a scale of (1, 1, 1) becomes about (0.71,
			// 0.71, 0.71).
			transform.localScale = Vector3.MoveTowards(originalSize, originalSize * 0.3f, speed * 5);
			transform.position = Vector3.Lerp(transform.position, GameObject.Find("Cards Show Position").transform.position, speed);
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 1);
		yield return new WaitForSeconds(0.25f);

		if (effect == "freeze")
			cardManager.sfxManager.FreezeCardEffect(gameObject);
		else
		{
			SoundsFX.Instance.Play("fireball01");
			StartCoroutine(cardManager.sfxManager.Flames(GameObject.Find("Cards Show Position").transform));
		}

		//let's make it a bit darker for a short time
		if (effect != "freeze")
		{
			timer = 0;
			do
			{
				// Darkening subtracts 0.03 per frame for 0.5 s, so the amount depends on frame
				// rate: at 60 fps about 30 frames take each channel down by about 0.9.
				imgColor.r -= 0.03f;
				imgColor.g -= 0.03f;
				imgColor.b -= 0.03f;
				GetComponent<Image>().color = imgColor;
				timer += Time.deltaTime;
				yield return null;
			} while (timer < 0.5f);
		}
		if (effect == "freeze")
			yield return new WaitForSeconds(0.75f);

		timer = 0;
		do
		{
			// Alpha drops 0.01 per frame for one second; at 60 fps that removes about 0.6 of alpha
			// before the card moves to the hideout.
			imgColor.a -= 0.01f;
			GetComponent<Image>().color = imgColor;
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 1);
		transform.position = GameObject.Find("Cards Hideout").transform.position;
		// The colour is restored from the copy taken before any darkening or fading.
		GetComponent<Image>().color = clrBackup;
		GetComponent<Image>().raycastTarget = true;
		transform.rotation = originalRotation;
		transform.localScale = originalSize;

		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();

		yield return null;
	}

    /// <summary>
    /// After 1.5 s the card jumps to "Cards Show Position", eases towards the world origin while
    /// growing 5 percent, then moves under an anvil effect as a preview that can't be clicked.
    /// </summary>
    public IEnumerator CardNowOwned()
	{
		yield return new WaitForSeconds(1.5f);

		Vector3 startSize = transform.localScale;
		transform.position = GameObject.Find("Cards Show Position").transform.position;

		SoundsFX.Instance.Play("celebration01");
		float timer = 0f;
		do
		{
			// timer rises by Time.deltaTime / 0.5, so the loop lasts about half a second, and the
			// lerp factor grows each frame, closing more of the gap as it goes; the position is
			// then set to the origin outright.
			transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, 0), timer);
			transform.localScale = Vector3.Lerp(transform.localScale, startSize * 1.05f, timer);
			timer += (Time.deltaTime / 0.5f);
			yield return null;
		} while (timer < (1f));

		GameObject anvil = Instantiate(fireworks01, GameObject.Find("Game UI").transform);
		anvil.GetComponent<Canvas>().overrideSorting = true;
		// The card is reparented to the first object named "CanvasForCard" that GameObject.Find
		// returns, searched over the whole scene rather than under this anvil.
		gameObject.transform.parent = GameObject.Find("CanvasForCard").transform;
		GameObject.Find("CanvasForCard").GetComponent<Canvas>().overrideSorting = true;
		
		transform.position = new Vector3(0, 0, 0);
		tag = "previewObject";
		GetComponent<Image>().raycastTarget = false;
		GetComponent<Button>().enabled = false;
		// When "FirstTimePlayed" completes, the looping "IdleAfterFT" is queued, the card name is
		// shown and the localized "cardadded" text appears at "Added Card Position".
		anvil.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "FirstTimePlayed", false).Complete += delegate {
			anvil.GetComponentInChildren<SkeletonAnimation>().state.AddAnimation(0, "IdleAfterFT", true, 0f);
			anvil.GetComponentInChildren<Text>().text = cardManager.CardName(cardID, cardLevel);
			BattlefieldInfoManager.Instance.CreateInfoText4(I18n.Fields["cardadded"], GameObject.Find("Added Card Position").transform.position);
		};

		yield return null;
	}


    /// <summary>
    /// Five kicks of up to 10 degrees, each eased towards originalRotation at 10 percent per frame
    /// for 0.1 s; then the rotation the card had before shaking is restored exactly and the
    /// blocking canvas is released.
    /// </summary>
    public IEnumerator ShakeCard()
    {
		Quaternion initialRot = transform.rotation;
		for (int i = 0; i < 5; i++)
        {
			transform.Rotate(0f, 0f, Random.Range(-10f, 10f));
			float timer = 0f;
			do
			{
				transform.rotation = Quaternion.Lerp(transform.rotation, originalRotation, 0.1f);
				timer += Time.deltaTime;
				yield return null;
			} while (timer < (0.1f));
		}
		transform.rotation = initialRot;

		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
		yield return null;
    }


	//so, card has destroyed all the cards in the deck
    public IEnumerator BackupCard()
    {
		// Each deck card not flagged removeFromDeck is made interactable and given its own random
		// target, scatters there with this card for 2 s, and then all are drawn into "Cards
		// Hideout" for 1 s before Cards_Manager.ReshuffleBackup runs. cardPosition is set to 0 as
		// this card leaves the hand.
		cardWasPlayed = true;
		cardPosition = 0;
		gControl.bossSkill.CheckSkill("cardplayed");

		//restore all cards to original state
		Vector3 showPosition = GameObject.Find("Cards Show Position").transform.position;

		for (int i = 0; i < cardManager.deck.Length; i++)
		{
			if (!cardManager.deck[i].GetComponent<Card_Script>().removeFromDeck)
			{
				cardManager.deck[i].GetComponent<Button>().interactable = true;
				// Each target keeps the show position's z but takes random x and y in [-1, 1]
				// world units.
				cardManager.deck[i].GetComponent<Card_Script>().randomPosition = showPosition;
				cardManager.deck[i].GetComponent<Card_Script>().randomPosition.x = Random.Range(-1f, 1f);
				cardManager.deck[i].GetComponent<Card_Script>().randomPosition.y = Random.Range(-1f, 1f);

			}
		}
		randomPosition = showPosition;
		randomPosition.x = Random.Range(-1f, 1f);
		randomPosition.y = Random.Range(-1f, 1f);

		SoundsFX.Instance.Play("shuffle01");
		float timer = 0f;
		do
		{
			showPosition = GameObject.Find("Cards Show Position").transform.position;
			showPosition.x = Random.Range(-1f, 1f);
			showPosition.y = Random.Range(-1f, 1f);
			for (int i = 0; i < cardManager.deck.Length; i++)
			{
				if (!cardManager.deck[i].GetComponent<Card_Script>().removeFromDeck)
				{
					cardManager.deck[i].transform.position = Vector3.Lerp(cardManager.deck[i].transform.position, cardManager.deck[i].GetComponent<Card_Script>().randomPosition, 0.1f);
					// This card's own step sits inside the deck loop, so it runs once per kept
					// deck card each frame: with 3 kept cards it closes about 27 percent of its
					// gap per frame (1 - 0.9^3), and with none it does not move.
					transform.position = Vector3.Lerp(transform.position, randomPosition, 0.1f);
				}
			}
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 2f);

		timer = 0f;
		do
		{
			showPosition = GameObject.Find("Cards Show Position").transform.position;
			showPosition.x += Random.Range(-1f, 1f);
			showPosition.y += Random.Range(-1f, 1f);
			for (int i = 0; i < cardManager.deck.Length; i++)
			{
				if (!cardManager.deck[i].GetComponent<Card_Script>().removeFromDeck)
				{
					cardManager.deck[i].transform.position = Vector3.Lerp(cardManager.deck[i].transform.position, GameObject.Find("Cards Hideout").transform.position, 0.3f);
					// Same here: with 3 kept cards this card closes about 66 percent of its gap to
					// the hideout per frame (1 - 0.7^3).
					transform.position = Vector3.Lerp(transform.position, GameObject.Find("Cards Hideout").transform.position, 0.3f);
				}
			}
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 1f);

		SoundsFX.Instance.Play("shuffle01");

		GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Spell", false).Complete += delegate {
			GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);
		};

		transform.rotation = originalRotation;
		transform.localScale = originalSize;
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
		// ReshuffleBackup is called last, after the cards are back at the hideout and the blocking
		// canvas is released.
		cardManager.ReshuffleBackup();	
		yield return null;
	}

	/// <summary>
	/// Flies this card to the world origin, lands it with dust, grows it towards 1.5 × originalSize
	/// over a second, holds it for a second, slides it to "Cards Hideout", releases the blocking
	/// canvas and destroys its own object, so this instance can't be dealt again.
	/// </summary>
	public IEnumerator ShowNextCard()
	{
		//not backup, but necessary item
		Quaternion randomRotation = originalRotation;
		randomRotation.y = Random.Range(0, 0.3f);
		randomRotation.z = Random.Range(-0.1f, 0.1f);
		transform.rotation = randomRotation;
		float timer = 0f;
		do
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(0,0,0), 0.5f);
			transform.rotation = Quaternion.Lerp(transform.rotation, randomRotation, 0.6f);
			transform.localScale = Vector3.Lerp(originalSize, originalSize * 1.1f, 0.6f);

			timer += Time.deltaTime;
			yield return null;
		} while (timer < 0.6f);
		SoundsFX.Instance.Play("card01");
		Instantiate(dust, transform);
		timer = 0f;
		do
		{
			// Each frame closes 30 percent of the gap to 1.5 × originalSize, so after 10 frames
			// about 3 percent of that gap remains.
			transform.localScale = Vector3.Lerp(transform.localScale, originalSize * 1.5f, 0.3f);
			transform.rotation = Quaternion.Lerp(transform.rotation, originalRotation, 0.3f);

			timer += Time.deltaTime;
			yield return null;
		} while (timer < (1f));
		yield return new WaitForSeconds(1f);
		timer = 0f;
		do
		{
			transform.position = Vector3.Lerp(transform.position, GameObject.Find("Cards Hideout").transform.position, 0.3f);
			timer += Time.deltaTime;
			yield return null;
		} while (timer < 1f);
		SoundsFX.Instance.Play("card01");
		//change transform to suit needs
		transform.position = GameObject.Find("Cards Hideout").transform.position;
		transform.rotation = originalRotation;
		transform.localScale = originalSize;


		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
		// Destroy takes effect at the end of the frame, so the final yield still runs.
		Destroy(gameObject);
		yield return null;
	}
}
