/*
 * Manages the player's card deck during a dungeon run. CManagerStart turns the hero's saved deck
 * string into live card objects and then starts the room through the game controller. Each card's
 * play handler blocks input through the blocking canvas and checks the current fight state. It
 * then either applies the effect through Game_Controller and marks the card played, or calls
 * IncorrectPlay. The deck array, cardOnTop and cardOnPos1 to cardOnPos4 are state shared by every
 * handler and shuffle method: the four hand slots show deck entries at the stored indexes, and
 * cardOnTop points at the next card to deal. Saved progress is kept in PlayerPrefs strings where
 * each character stands for a card, room or owned flag by its character code minus 48.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using Spine;
using Spine.Unity;

/// <summary>
/// Card handlers here take the clicked card's GameObject. CManagerStart must run before any other
/// method, because it fills the controller references and the deck array that all of them read.
/// </summary>
public class Cards_Manager : MonoBehaviour
{
    public GameObject level1FrameAnim, level2FrameAnim, level3FrameAnim;
    /// <summary>
    /// Spine skeleton prefab that StartAnim spawns at the drop position and destroys once its bite
    /// animation completes.
    /// </summary>
    public GameObject trashCanAnim;
    /// <summary>
    /// Coin effect prefab spawned under the coin icon by Paladin01 (only when coins were held) and
    /// by the CoinsUp coroutine, at most three times per call there.
    /// </summary>
    public GameObject coin;
    /// <summary>
    /// Hero skill object that NextDeckCard and NextCardDiscard switch off for a sorcerer hero once
    /// no undealt cards remain.
    /// </summary>
    public GameObject sorcererSkill;


    /// <summary>
    /// CManagerStart reassigns these controller references by finding scene objects by name, so any
    /// value set in the Inspector is replaced at start.
    /// </summary>
    public Game_Controller gControl;
	public Rooms roomControl;

	public Dungeon_Room room;

	public Tilepowers_manager tpManager;

	public SFX_Manager sfxManager;
    /// <summary>
    /// Four hand slot anchors that dealt cards move to, plus the off-screen hideout where
    /// discarded, parked and freshly reshuffled cards wait.
    /// </summary>
    public GameObject cardPosition1, cardPosition2, cardPosition3, cardPosition4, cardsHideout;
    /// <summary>
    /// Index into deck of the card shown in each hand slot. ShuffleDeck, ReshuffleBackup and
    /// NextDeckCard set them when dealing. Paladin01, DiscardHand and ShuffleRestOfDeck read them
    /// to find each slot's card. They stay 0 until the first deal.
    /// </summary>
    int cardOnPos1, cardOnPos2, cardOnPos3, cardOnPos4; 

    public GameObject cardTest;
    // Karty obycajne
    public GameObject cardRedDown, cardGreenDown, cardBlueDown, cardYellowDown, card10CoinsDown;
	public GameObject cardRedUp, cardGreenUp, cardBlueUp, cardYellowUp, card5CoinsUp;
	/// <summary>
	/// These thirteen prefabs fill allCards entries 0 to 12 and are built from deck codes 1 to 13,
	/// in the same order.
	/// </summary>
	public GameObject cardBase, cardAttack, cardFireball, cardMagicShield, cardBarrier, cardDetection, cardSleep, cardRegeneration, cardVampirise, cardMercenary, cardCoinsup, cardReflection, cardTPChange;
	public GameObject cardBossAttack, cardBossDeff;

	// Karty postav
	public GameObject cardBarbar01, cardThief01, cardSorcerer01, cardPaladin01;

	// Karty monster
	public GameObject cardPoisonStab, cardDeadArm, cardParalyze, cardSwap, cardEvilBlood, cardMercenaryPlus, cardNightShadow, cardCardShred, cardMaxLifeUp, cardMinionFatalKill, cardWendigo, cardBackup, cardFairPlay, cardHealingSpree, cardBalance, cardGodMode;



	/// <summary>
	/// Live card objects in draw order. Entries below cardOnTop have been dealt and the rest wait
	/// in the hideout. Each shuffle replaces the array, so references kept to an old array go
	/// stale.
	/// </summary>
	public GameObject[] deck;
    /// <summary>
    /// Source table of 35 card prefabs. An entry's index equals its deck code minus 1, and the same
    /// number is the card ID passed to IsItNewCard and used as a position in the collection string.
    /// </summary>
    public GameObject[] allCards;
    /// <summary>
    /// Index in deck of the next card to deal. The first four cards go straight to the hand, so the
    /// full shuffles reset it to 4. A value equal to deck.Length means no undealt cards remain.
    /// </summary>
    public int cardOnTop;
    // Use this for initialization

    public void CManagerStart()
    {
		// Each lookup is by exact scene object name, and GetComponent is called on the result. If
		// any named object is missing, Find returns null and this line throws, so the scene must
		// be fully loaded first.
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
		roomControl = GameObject.Find("Rooms").GetComponent<Rooms>();
		room = GameObject.Find("Room").GetComponent<Dungeon_Room>();
		tpManager = GameObject.Find("Game Controller").GetComponent<Tilepowers_manager>();
		sfxManager = GameObject.Find("SFX Manager").GetComponent<SFX_Manager>(); 

        // Fixed table of 35 entries in deck-code order: code 1 is cardBase at index 0 and code 35
        // is cardGodMode at index 34. Every field assigned here must be set, because the colour
        // loop below dereferences each entry.
        allCards = new GameObject[35];                     // ZDROJOVY DECK KARIET
        allCards[0] = cardBase;
        allCards[1] = cardAttack;
        allCards[2] = cardFireball;
        allCards[3] = cardMagicShield;
        allCards[4] = cardBarrier;
        allCards[5] = cardDetection;
        allCards[6] = cardSleep;
        allCards[7] = cardRegeneration;
        allCards[8] = cardVampirise;
        allCards[9] = cardMercenary;
        allCards[10] = cardCoinsup;
        allCards[11] = cardReflection;
        allCards[12] = cardTPChange;
        allCards[13] = cardBossAttack;
        allCards[14] = cardBossDeff;
        allCards[15] = cardBarbar01;
        allCards[16] = cardThief01;
        allCards[17] = cardSorcerer01;
        allCards[18] = cardPaladin01;
        allCards[19] = cardPoisonStab;
        allCards[20] = cardDeadArm;
        allCards[21] = cardParalyze;
        allCards[22] = cardSwap;
        allCards[23] = cardEvilBlood;
        allCards[24] = cardMercenaryPlus;
        allCards[25] = cardNightShadow;
        allCards[26] = cardCardShred;
        allCards[27] = cardMaxLifeUp;
        allCards[28] = cardMinionFatalKill;
        allCards[29] = cardWendigo;
        allCards[30] = cardBackup;
        allCards[31] = cardFairPlay;
        allCards[32] = cardHealingSpree;
        allCards[33] = cardBalance;
        allCards[34] = cardGodMode;

		// Resets each source card's Image colour to opaque white (all four channels 1). Cards
		// instantiated afterwards copy that colour, whatever tint the sources carried before.
		for (int i = 0; i < allCards.Length; i++) 
		{
			Color imagecolor = allCards[i].GetComponent<Image>().color;
			imagecolor.a = 1;
			imagecolor.r = 1;
			imagecolor.g = 1;
			imagecolor.b = 1;
			allCards[i].GetComponent<Image>().color = imagecolor;
		}

		int cardCount = 0;
		// Starts from the first deck key so that a hero type outside the four known names still
		// gets a deck. The chain below then picks the key for the current hero.
		string deckString = PlayerPrefs.GetString("cardsDeck1");
		if (gControl.heroType == "barbar") {
			deckString = PlayerPrefs.GetString("cardsDeck1");
		} else if (gControl.heroType == "thief") {
			deckString = PlayerPrefs.GetString("cardsDeck2");
		} else if (gControl.heroType == "sorcerer") {
			deckString = PlayerPrefs.GetString("cardsDeck3");
		} else if (gControl.heroType == "paladin") {
			deckString = PlayerPrefs.GetString("cardsDeck4");
		}

		// The first pass only counts characters whose code is not '0', so deck is allocated at its
		// exact size. The second pass must find a code from 1 to 35 for each counted character to
		// fill every slot. For example, "1203" counts three cards and builds cardBase, cardAttack
		// and cardFireball, skipping the '0'.
		for (int i = 0; i < deckString.Length; i++) 
        {
            if (NumberOfCard(deckString[i]) != 0) 
            {                                                           // INICIALIZACIA POCTU KARIET
                cardCount++;
            }
        }
		// Sized from the count above. An empty or all-'0' string gives a zero-length deck, and the
		// rename loop and later dealing then have nothing to act on.
		deck = new GameObject[cardCount];

        // Write cursor into deck. It advances only when a card is created, so deck order follows
        // string order with '0' characters skipped.
        int deckIndex = 0;

		for (int i = 0; i < deckString.Length; i++) 
        {
            // Each branch maps one code to its prefab in allCards order. It instantiates the card
            // under this container's transform and parks it at the "Hide Card Place" object until
            // dealt. NumberOfCard is recomputed for every comparison, but the result is the same
            // each time.
            if (NumberOfCard(deckString[i]) == 1) 
            {
                deck[deckIndex] = Instantiate(cardBase, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position;                   // INICIALIZACIA KAZDEJ UNIKATNEJ KARTY
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 2) 
            {
                deck[deckIndex] = Instantiate(cardAttack, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 3) 
            {
                deck[deckIndex] = Instantiate(cardFireball, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 4) 
            {
                deck[deckIndex] = Instantiate(cardMagicShield, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 5) 
            {
                deck[deckIndex] = Instantiate(cardBarrier, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 6) 
            {
                deck[deckIndex] = Instantiate(cardDetection, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 7) 
            {
                deck[deckIndex] = Instantiate(cardSleep, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 8) 
            {
                deck[deckIndex] = Instantiate(cardRegeneration, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 9) 
            {
                deck[deckIndex] = Instantiate(cardVampirise, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 10) 
            {
                deck[deckIndex] = Instantiate(cardMercenary, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 11) 
            {
                deck[deckIndex] = Instantiate(cardCoinsup, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 12) 
            {
                deck[deckIndex] = Instantiate(cardReflection, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 13) 
            {
                deck[deckIndex] = Instantiate(cardTPChange, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }
            else if (NumberOfCard(deckString[i]) == 14) 
            {
                deck[deckIndex] = Instantiate(cardBossAttack, this.transform);
                deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
                deckIndex++;
            }

		else if (NumberOfCard(deckString[i]) == 15) 
		{
			deck[deckIndex] = Instantiate(cardBossDeff, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 16) 
		{
			deck[deckIndex] = Instantiate(cardBarbar01, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 17) 
		{
			deck[deckIndex] = Instantiate(cardThief01, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 18) 
		{
			deck[deckIndex] = Instantiate(cardSorcerer01, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 19) 
		{
			deck[deckIndex] = Instantiate(cardPaladin01, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}

		else if (NumberOfCard(deckString[i]) == 20) 
		{
			deck[deckIndex] = Instantiate(cardPoisonStab, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 21) 
		{
			deck[deckIndex] = Instantiate(cardDeadArm, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 22) 
		{
			deck[deckIndex] = Instantiate(cardParalyze, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 23) 
		{
			deck[deckIndex] = Instantiate(cardSwap, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 24) 
		{
			deck[deckIndex] = Instantiate(cardEvilBlood, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 25) 
		{
			deck[deckIndex] = Instantiate(cardMercenaryPlus, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 26) 
		{
			deck[deckIndex] = Instantiate(cardNightShadow, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 27) 
		{
			deck[deckIndex] = Instantiate(cardCardShred, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 28) 
		{
			deck[deckIndex] = Instantiate(cardMaxLifeUp, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 29) 
		{
			deck[deckIndex] = Instantiate(cardMinionFatalKill, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 30) 
		{
			deck[deckIndex] = Instantiate(cardWendigo, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 31) 
		{
			deck[deckIndex] = Instantiate(cardBackup, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 32) 
		{
			deck[deckIndex] = Instantiate(cardFairPlay, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 33) 
		{
			deck[deckIndex] = Instantiate(cardHealingSpree, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 34) 
		{
			deck[deckIndex] = Instantiate(cardBalance, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		else if (NumberOfCard(deckString[i]) == 35) 
		{
			deck[deckIndex] = Instantiate(cardGodMode, this.transform);
			deck[deckIndex].transform.position = GameObject.Find("Hide Card Place").transform.position; 
			deckIndex++;
		}
		}

		// Unity appends "(Clone)" to instantiated names. Stripping it makes each card's name equal
		// its source name, which CardTPUp compares against and Transactions receives as the card's
		// identity.
		string strToRemove = "(Clone)";
		for (int i = 0; i < deck.Length; i++) 
		{
			deck[i].name = deck[i].name.Replace(strToRemove, string.Empty);
		}

		// Called last, so the deck array is complete before the game controller begins the first
		// room.
		gControl.NewRoom ();
    }


	/// <summary>
	/// Moves the whole card container, which parents every instantiated card, to the "Show Card
	/// Place" object in one step.
	/// </summary>
	public void ShowCards()
	{
		int aID = GameObject.Find("Rooms").GetComponent<Rooms>().activeRoom;
        this.transform.position = GameObject.Find("Show Card Place").transform.position;
    }

	/// <summary>
	/// Sends every object tagged "card" to the hideout, spacing their start times by 0.05 seconds.
	/// For example, the third card found starts after 0.1 seconds. Order follows what
	/// FindGameObjectsWithTag returns.
	/// </summary>
	public void HideCards()
	{
		GameObject[] cards = GameObject.FindGameObjectsWithTag("card");
		float delay = 0f;
		foreach (GameObject card in cards) {
			card.GetComponent<Card_Script>().MoveCard (true, delay, cardsHideout.transform.position, 0);
			delay += 0.05f;
		}
    }


	/// <summary>
	/// Generic handler for a negative card. It consumes the card with a laugh sound and records the
	/// transaction. Setting removeFromDeck makes the next ShuffleDeck or ReshuffleBackup destroy it
	/// instead of reshuffling it.
	/// </summary>
	public void CardTest(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;
        SoundsFX.Instance.Play("monsterlaugh01");
		gControl.Transactions(card.name, false);

		card.GetComponent<Button>().enabled = false;
        card.GetComponent<Card_Script>().removeFromDeck = true;
    }


    /// <summary>
    /// Heals the player to full and marks the active room in the saved opened-rooms string. It only
    /// succeeds when the active room is not already listed there and the card level is 0 to 3.
    /// Coins equal to the card's priceCoins are charged only on success. On the else path
    /// CardPlayed is never called.
    /// </summary>
    public void Base(GameObject card)                 // CARD - INFIRMARY
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
        int cardUse = card.GetComponent<Card_Script>().cardLevel;
        print("BASE Card Level " + cardUse);

        bool opened = false;
        // The opened-rooms string is saved under a key whose name is itself stored in PlayerPrefs
        // under "Dungeon", so both reads must agree with the later SetString.
        string openedRooms = PlayerPrefs.GetString ( PlayerPrefs.GetString("Dungeon") );
		for (int i = 0; i < openedRooms.Length; i++) 
		{
			// Convert.ToInt32 on a char returns its character code, so subtracting 48 turns '0' to
			// '9' into 0 to 9. Any matching room sets opened; the loop keeps scanning, but the
			// result is the same.
			int openedRoom = Convert.ToInt32 (openedRooms[i]) - 48;
			if (openedRoom == roomControl.activeRoom) 
			{
				// room is opened, nothing happens
				opened = true;
			}
		}

        // The branches use the raw 0-based cardLevel, unlike the handlers that add 1. Higher
        // levels read more leading characters, so the string must be at least cardUse+1 characters
        // long or the indexing below throws.
        if (!opened && cardUse == 0) 
		{
            // Turns the room number back into its digit character. This stays a single digit only
            // for rooms 0 to 9.
            int roomChar = roomControl.activeRoom + 48;
            // Example: openedRooms "52" with active room 3 becomes "32", and that string is
            // written back under the same key.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(openedRooms);
            print("Strpred=" + sb);
            sb[0] = (char)(roomChar);
            print("Strpo=" + sb);
            openedRooms = sb.ToString();
			PlayerPrefs.SetString (PlayerPrefs.GetString("Dungeon"), openedRooms);

			card.GetComponent<Card_Script>().CardPlayed ();

			// The heal is the gap to the maximum, so a player already at full life gets 0 and the
			// heal effect below is skipped.
			int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
			gControl.ChangePlayerLife (diff, "hospital");
			if (diff > 0) {
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, diff, GameObject.Find ("Cards Show Position").transform.position));
			}
			// Cost is read from the card itself and passed as a negative amount to CoinsCalc.
			int price = card.GetComponent<Card_Script> ().priceCoins;
			gControl.CoinsCalc (-price);

			card.GetComponent<Button> ().enabled = false;
            // Windows are hidden before MarkTheBase starts, and the coroutine then runs on this
            // component, so disabling this object would stop it.
            roomControl.ShowWindows(false);
            StartCoroutine(roomControl.MarkTheBase());
        }
        else if (!opened && cardUse == 1) 
		{
            // temp holds character codes rather than room numbers. Codes of '0' to '9' sort in the
            // same order as the digits.
            int[] temp = { Convert.ToInt32(openedRooms[0]), Convert.ToInt32(openedRooms[1]) };       // ak bol doteraz odkaz z jednej izby, teraz ide odkaz z 2 izieb
            print(temp[0] + " " + temp[1]);
            temp = gControl.systemTools.SortArray(temp);
            print(temp[0] + " " + temp[1]);
            int roomChar = roomControl.activeRoom + 48;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(openedRooms);
            print("Strpred=" + sb);
            // Sorted codes are written into the leading positions, then position 0 is replaced by
            // the active room. Example: "52" with room 3 sorts to "25" and ends as "35".
            sb[0] = (char)(temp[0]);
            sb[1] = (char)(temp[1]);
            sb[0] = (char)(roomChar);
            print("Strpo=" + sb);
            openedRooms = sb.ToString();
            PlayerPrefs.SetString(PlayerPrefs.GetString("Dungeon"), openedRooms);

			card.GetComponent<Card_Script>().CardPlayed ();

			int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
			gControl.ChangePlayerLife (diff, "hospital");
			if (diff > 0) {
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, diff, GameObject.Find ("Cards Show Position").transform.position));
			}
			int price = card.GetComponent<Card_Script> ().priceCoins;
			gControl.CoinsCalc (-price);

			card.GetComponent<Button> ().enabled = false;
            roomControl.ShowWindows(false);
            StartCoroutine(roomControl.MarkTheBase());
        }
        else if (!opened && cardUse == 2)
		{
            int[] temp = { Convert.ToInt32(openedRooms[0]), Convert.ToInt32(openedRooms[1]), Convert.ToInt32(openedRooms[2]) };
            print(temp[0] + " " + temp[1] + " " + temp[2]);
            temp = gControl.systemTools.SortArray(temp);
            print(temp[0] + " " + temp[1] + " " + temp[2]);
            int roomChar = roomControl.activeRoom + 48;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(openedRooms);
            print("Strpred=" + sb);
            sb[0] = (char)(temp[0]);
            sb[1] = (char)(temp[1]);
            sb[2] = (char)(temp[2]);
            sb[0] = (char)(roomChar);
            print("Strpo=" + sb);
            openedRooms = sb.ToString();
            PlayerPrefs.SetString(PlayerPrefs.GetString("Dungeon"), openedRooms);

			card.GetComponent<Card_Script>().CardPlayed ();

			int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
			gControl.ChangePlayerLife (diff, "hospital");
			if (diff > 0) {
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, diff, GameObject.Find ("Cards Show Position").transform.position));
			}
			int price = card.GetComponent<Card_Script> ().priceCoins;
			gControl.CoinsCalc (-price);

			card.GetComponent<Button> ().enabled = false;
            roomControl.ShowWindows(false);
            StartCoroutine(roomControl.MarkTheBase());
        }
        else if (!opened && cardUse == 3) 
		{
            // At level 3 the first four characters are read, so the saved string needs at least
            // four characters here.
            int[] temp = { Convert.ToInt32(openedRooms[0]), Convert.ToInt32(openedRooms[1]), Convert.ToInt32(openedRooms[2]), Convert.ToInt32(openedRooms[3]) };
            print(temp[0] + " " + temp[1] + " " + temp[2] + " " + temp[3]);
            temp = gControl.systemTools.SortArray(temp);
            print(temp[0] + " " + temp[1] + " " + temp[2] + " " + temp[3]);
            int roomChar = roomControl.activeRoom + 48;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(openedRooms);
            print("Strpred=" + sb);
            sb[0] = (char)(temp[0]);
            sb[1] = (char)(temp[1]);
            sb[2] = (char)(temp[2]);
            sb[3] = (char)(temp[3]);
            sb[0] = (char)(roomChar);
            print("Strpo=" + sb);
            openedRooms = sb.ToString();
            PlayerPrefs.SetString(PlayerPrefs.GetString("Dungeon"), openedRooms);

			card.GetComponent<Card_Script>().CardPlayed ();

			int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
			gControl.ChangePlayerLife (diff, "hospital");
			if (diff > 0) {
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, diff, GameObject.Find ("Cards Show Position").transform.position));
			}
			int price = card.GetComponent<Card_Script> ().priceCoins;
			gControl.CoinsCalc (-price);

			card.GetComponent<Button> ().enabled = false;
            roomControl.ShowWindows(false);
            StartCoroutine(roomControl.MarkTheBase());
        }
        else
        {
			// Reached when the room is already opened or the level is outside 0 to 3. The card
			// stays unplayed.
			card.GetComponent<Card_Script>().IncorrectPlay();
        }
    }

    /// <summary>
    /// Never refuses the play. Attack grows by cardLevel+1, and the transaction is always logged
    /// under the fixed label "Card ATTACK" instead of the card's name.
    /// </summary>
    public void Attack(GameObject card)              // CARD - ATTACK UP
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// Example: a level 2 card (cardLevel 2) adds 3 attack, and the same 3 is shown by the
		// effect below.
		gControl.UpdatePlayerAttack (1 + cardUse);

		StartCoroutine (sfxManager.HADeffects ("A", gControl.pAttack, 1 + cardUse, GameObject.Find("Cards Show Position").transform.position));
		gControl.Transactions ("Card ATTACK", false);

		card.GetComponent<Button> ().enabled = false;
    }


    /// <summary>
    /// Damage is cardLevel+1. Levels 0 and 1 hit one target, the minion if present, otherwise the
    /// boss if it is visible and alive. Level 2 and up hit every valid target at once. With no
    /// valid target the card is refused, and the method returns before the transaction and button
    /// steps.
    /// </summary>
    public void Fireball(GameObject card)           // CARD - FIREBALL
	{	
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
        int cardUse = card.GetComponent<Card_Script>().cardLevel;
        // Single-target branch: a minion, when present, always takes the hit even if the boss is
        // also exposed.
        if (cardUse < 2) 
		{
			if (!gControl.minion) {
				if (!gControl.monsterHidden && !gControl.monsterDead)
				{
					card.GetComponent<Card_Script>().CardPlayed ();
					// The fireball effect is spawned under "AttackSpellPosition" and destroyed
					// after 5 seconds.
					Destroy(Instantiate(sfxManager.fireball01, GameObject.Find("AttackSpellPosition").transform), 5f);
                    SoundsFX.Instance.Play("fireball01");
                    StartCoroutine(sfxManager.Flames(gControl.monsterIco.transform));
                    gControl.ChangeBossLife(-1 * (cardUse + 1), "FIREBALL");
				} else {
					card.GetComponent<Card_Script>().IncorrectPlay();
					return;
				}
			} else {
				card.GetComponent<Card_Script>().CardPlayed ();
                SoundsFX.Instance.Play("fireball01");
                Destroy(Instantiate(sfxManager.fireball01, GameObject.Find("AttackSpellPosition").transform), 5f);
                StartCoroutine(sfxManager.Flames(gControl.minionPrfb.transform));
                gControl.ChangeMinionLife(-1 * (cardUse + 1), "FIREBALL");
			}
        }
        else 
		{
			// Area branch: it is playable if either target exists. Example: a level 3 card with
			// both a visible boss and a minion deals 4 to each.
			if ((!gControl.monsterHidden && !gControl.monsterDead) || gControl.minion) {
				card.GetComponent<Card_Script>().CardPlayed ();
                SoundsFX.Instance.Play("fireball01");

                if (!gControl.monsterHidden && !gControl.monsterDead)
                {
                    Destroy(Instantiate(sfxManager.fireball01, GameObject.Find("AttackSpellPosition").transform), 5f);
                    StartCoroutine(sfxManager.Flames(gControl.monsterIco.transform));
                    gControl.ChangeBossLife(-1 * (cardUse + 1), "FIREBALL");
                }
				if (gControl.minion) {
                    Destroy(Instantiate(sfxManager.fireball01, GameObject.Find("AttackSpellPosition").transform), 5f);
                    StartCoroutine(sfxManager.Flames(gControl.minionPrfb.transform));
                    gControl.ChangeMinionLife(-1 * (cardUse + 1), "FIREBALL");
				}
            }
            else
            {
				card.GetComponent<Card_Script>().IncorrectPlay();
                return;
            }
        }
		// Only successful paths reach here. Both refusal paths return earlier, so a refused card
		// keeps its button enabled.
		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
    }


    /// <summary>
    /// Never refuses the play. It mirrors Attack for defence, adding cardLevel+1 and logging under
    /// the card's own name.
    /// </summary>
    public void MagicShield(GameObject card)       // CARD - MAGIC SHIELD
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		gControl.UpdatePlayerDeffense (1 + cardUse);

		StartCoroutine (sfxManager.HADeffects ("D", gControl.pDeff, 1 + cardUse, GameObject.Find("Cards Show Position").transform.position));
		gControl.Transactions (card.name, false);
		card.GetComponent<Button> ().enabled = false;
    }


    /// <summary>
    /// Steals attack and defence from the minion first, then from the boss, each capped by its own
    /// pool of cardLevel+1. The player gains exactly what is taken.
    /// </summary>
    public void Magnet(GameObject card)     // CARD - MAGNET
	{	
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

        int cardUse = card.GetComponent<Card_Script>().cardLevel;
        // Separate pools mean a level 1 card can move up to 2 attack and 2 defence in one play.
        int totalValueA = cardUse + 1;
        int totalValueD = cardUse + 1;
        int quantity = 0;

		// && binds tighter than ||, so this reads: the boss is not hidden and has stealable stats,
		// or a minion is present with stealable stats. Attack counts as stealable only above 1,
		// and defence above 0.
		if ((gControl.bDValue > 0 || gControl.bAValue > 1) && !gControl.monsterHidden || (gControl.minionDValue > 0 || gControl.minionAValue > 1) && gControl.minion)
		{ 
			card.GetComponent<Card_Script>().CardPlayed ();

			// Attack can only drop to 1, so available is attack minus 1. Example: pool 2, minion
			// attack 2 gives 1, leaving 1 for the boss. A boss with attack 5 then loses 1 more.
			if (gControl.minionAValue > 1 && gControl.minion) {
				SoundsFX.Instance.Play("collect01");
				int available = gControl.minionAValue - 1;
				if (available <= totalValueA) {
					quantity = available;
				}
				else {
					quantity = totalValueA;
				}
				gControl.UpdateMinionAttack (-quantity);
				gControl.UpdatePlayerAttack (quantity);
				StartCoroutine(sfxManager.MagnetCardVisual (false, true, "minion", GameObject.Find ("Cards Show Position").transform.position));
				totalValueA -= quantity;
			}

			// Runs only if attack is left in the pool after the minion step. The pool is not
			// reduced again afterwards because nothing later reads it.
			if (gControl.bAValue > 1 && !gControl.monsterHidden && totalValueA > 0) {
				SoundsFX.Instance.Play("collect01");
				int available = gControl.bAValue - 1;
				if (available <= totalValueA) {
					quantity = available;
				}
				else {
					quantity = totalValueA;
				}
				gControl.UpdateBossAttack (-quantity);
				gControl.UpdatePlayerAttack (quantity);
				StartCoroutine(sfxManager.MagnetCardVisual (false, true, "boss", GameObject.Find ("Cards Show Position").transform.position));
			}
            // Reset so that the defence steps start their own count.
            quantity = 0;

			// Defence can be taken down to 0, so the whole current value is available. The pool
			// shrinks by what the minion gave.
			if (gControl.minionDValue > 0 && gControl.minion) {
                SoundsFX.Instance.Play("shield01");
                int available = gControl.minionDValue;
				if (available <= totalValueD) {
					quantity = available;
				}
				else {
					quantity = totalValueD;
				}
				gControl.UpdateMinionDeffense (-quantity);
				gControl.UpdatePlayerDeffense (quantity);
				StartCoroutine(sfxManager.MagnetCardVisual (true, false, "minion", GameObject.Find ("Cards Show Position").transform.position));
				totalValueD -= quantity;
			}
            
			// The boss's defence is taken only from what remains of the defence pool after the
			// minion.
			if (gControl.bDValue > 0 && !gControl.monsterHidden && totalValueD > 0) {
                SoundsFX.Instance.Play("shield01");
                int available = gControl.bDValue;
				if (available <= totalValueD) {
					quantity = available;
				}
				else {
					quantity = totalValueD;
				}
				gControl.UpdateBossDeffense(-quantity);
				gControl.UpdatePlayerDeffense (quantity);
				StartCoroutine(sfxManager.MagnetCardVisual (true, false, "boss", GameObject.Find ("Cards Show Position").transform.position));
			}
			gControl.Transactions(card.name, false);

            card.GetComponent<Button>().enabled = false;
		} else 
		{
			card.GetComponent<Card_Script>().IncorrectPlay();
		}
    }

    /// <summary>
    /// Reveals cardLevel+1 items through the room. ShowItem's boolean result alone decides whether
    /// the card is consumed or refused.
    /// </summary>
    public void Detection(GameObject card)          // CARD - DETECTION
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
        int cardUse = card.GetComponent<Card_Script>().cardLevel;
		if (room.ShowItem (cardUse + 1)) {
			card.GetComponent<Card_Script> ().CardPlayed ();
			gControl.Transactions (card.name, false);
			card.GetComponent<Button>().enabled = false;
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
    }


    /// <summary>
    /// Puts the minion to sleep if present, otherwise a visible, living boss. Both paths add
    /// cardLevel+1 to a counter, so repeated plays stack.
    /// </summary>
    public void Sleep(GameObject card)              // CARD - SLEEP
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

        // The minion takes priority; the boss is only targeted when there is no minion.
        if (gControl.minion)
        {
            print(">> uspavam miniona <<");

			card.GetComponent<Card_Script>().CardPlayed ();
            SoundsFX.Instance.Play("sleep01");
            // Adds to the existing sleep time rather than replacing it. Example: 1 turn left plus
            // a level 1 card gives 3.
            gControl.minionSleepTime += cardUse + 1;
            print("bude spat " + gControl.minionSleepTime + " kola");
            gControl.minionSleepCounter.SetActive(true);
            gControl.minionSleepCounterText.text = "" + gControl.minionSleepTime;
            GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Sleep", true);

			gControl.Transactions(card.name, false);
			card.GetComponent<Button> ().enabled = false;

			StartCoroutine (sfxManager.OtherEffects ("Z", gControl.minionSleepCounter, 1, GameObject.Find ("Cards Show Position").transform.position));
        }
        else if (!gControl.minion && !gControl.monsterDead && !gControl.monsterHidden)
        {
			card.GetComponent<Card_Script>().CardPlayed ();
            SoundsFX.Instance.Play("sleep01");
            // For the boss the card raises nrOfAtempts by cardLevel+1 and sets monsterSleep, which
            // NightShadow requires before it can be played.
            gControl.nrOfAtempts += cardUse + 1;
            gControl.monsterSleep = true;
            GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Sleep", true);
            gControl.UpdateAttempts();

			gControl.Transactions(card.name, false);
			card.GetComponent<Button> ().enabled = false;

			StartCoroutine (sfxManager.OtherEffects ("Z", gControl.attemptCircle, 1, GameObject.Find ("Cards Show Position").transform.position));
        }
        else 
		{
			card.GetComponent<Card_Script>().IncorrectPlay();
        }
    }


    /// <summary>
    /// Playable if the player is hurt or poisoned. Healing applies only below maximum life, and
    /// poison is cleared completely no matter the card level.
    /// </summary>
    public void Regeneration(GameObject card)      // CARD - REGENERATION
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;
		// The effect showing cardLevel+1 starts before the checks below, so it also plays when the
		// player is only poisoned.
		if (gControl.playerLifeAmount < gControl.playerLifeAmountMax || gControl.pPoisoned > 0) {
			StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, 1 + cardUse, GameObject.Find ("Cards Show Position").transform.position));
			card.GetComponent<Card_Script>().CardPlayed ();
			if (gControl.playerLifeAmount < gControl.playerLifeAmountMax) {
				gControl.ChangePlayerLife (1 + cardUse, "cardregen");
			}
			// Poison is removed in one step: the counter goes to 0, its text is updated and the
			// counter object is hidden.
			if (gControl.pPoisoned > 0) {
                SoundsFX.Instance.Play("heal01");
                gControl.pPoisoned = 0;
				gControl.poisonCounterText.text = "" + gControl.pPoisoned;
				gControl.poisonCounter.SetActive (false);
			}

			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
			}
		else
		{
			card.GetComponent<Card_Script>().IncorrectPlay();
		}
    }

	/// <summary>
	/// Drains up to cardLevel+1 life, taking it from the minion first and the rest from the boss.
	/// The player gains whatever is drained.
	/// </summary>
	public void Vampirise(GameObject card)                  // CARD - VAMPIRISE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
        int cardUse = card.GetComponent<Card_Script>().cardLevel;
        int quantity = cardUse + 1;
        int bite = 0;

        // Requires the player to be below maximum life, with either a visible boss that still has
        // life or a present minion.
        if ((gControl.playerLifeAmount < gControl.playerLifeAmountMax && gControl.bossLifeAmount > 0 && !gControl.monsterHidden) || (gControl.playerLifeAmount < gControl.playerLifeAmountMax && gControl.minion))
		{
			card.GetComponent<Card_Script>().CardPlayed ();
			int available;
            // The bite is capped by the minion's life. Example: a level 2 card has 3 to drain; a
            // minion with 1 life gives 1, and 2 are left for the boss.
            if (gControl.minion)
            {
                available = gControl.minionLifeAmount;
                if (available <= quantity)
                {
                    bite = available;
                }
                else
                {
                    bite = quantity;
                }

                gControl.ChangeMinionLife(-bite, "VAMPIRISE");
                gControl.ChangePlayerLife(bite, "vampiriseminion");
                // What remains after the minion carries on to the boss step.
                quantity -= bite;
            }
            

            // The boss step only runs with a positive remainder and a visible, living boss, and it
            // is again capped by the boss's life.
            if (quantity > 0 && !gControl.monsterHidden && !gControl.monsterDead)
            {
                available = gControl.bossLifeAmount;
                if (available <= quantity)
                {
                    bite = available;
                }
                else
                {
                    bite = quantity;
                }

                gControl.ChangeBossLife(-bite, "VAMPIRISE");
                gControl.ChangePlayerLife(bite, "vampiriseboss");
            }

			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
        }
        else
        {
			card.GetComponent<Card_Script>().IncorrectPlay();
        }

    }

    /// <summary>
    /// Never refuses the play. It hires a mercenary through the game controller, passing the
    /// 1-based card level.
    /// </summary>
    public void Mercenary(GameObject card)                  // CARD - MERCENARY
	{	
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

        int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

        SoundsFX.Instance.Play("yessir01");
		gControl.MercenaryControl ("hire", cardUse);
        
		gControl.Transactions(card.name, false);
		card.GetComponent<Button> ().enabled = false;
    }


    /// <summary>
    /// Earns a share of the player's saved coins that grows with the 1-based level: 0.3, 0.5, 0.8
    /// and 1.0 for levels 1 to 4. Each level also has a minimum payout of 1, 2, 3 and 4.
    /// </summary>
    public void CoinsUp(GameObject card)                    // CARD - 5 or 10 COINS
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

        // Default share, which stays in effect only if cardUse falls outside 1 to 4.
        float share = 0.3f;                            // pocet mincii pre kartu je 30% zo sumy u hraca

        if (cardUse == 1) { share = 0.3f; }
        else if (cardUse == 2) { share = 0.5f; }
        else if (cardUse == 3) { share = 0.8f; }
        else if (cardUse == 4) { share = 1f; }

        // Example: 10 saved coins at level 2 gives share 0.5, so the card earns 5.
        int coinsEarn = (int)(PlayerPrefs.GetInt("coins") * share);

        // Minimum payout by level. Example: 3 saved coins at level 1 gives 0.9, truncated to 0 and
        // raised to 1. Levels above 4 fall into the last branch with a minimum of 4.
        if (coinsEarn < 1 && cardUse == 1) 
        {
            coinsEarn = 1;
        }
        else if (coinsEarn < 2 && cardUse == 2)
        {
            coinsEarn = 2;
        }
        else if (coinsEarn < 3 && cardUse == 3)
        {
            coinsEarn = 3;
        }
        else if (coinsEarn < 4 && cardUse > 3)
        {
            coinsEarn = 4;
        }

        // The transaction is recorded before the coin count changes.
        gControl.Transactions(card.name, false);

		StartCoroutine(sfxManager.CGupEffects("C", coinsEarn, GameObject.Find ("Cards Show Position").transform.position));

        // Reads the saved total again with a default of 0 and writes back the sum, so the earnings
        // persist in PlayerPrefs.
        int coins = PlayerPrefs.GetInt("coins", 0);
        coins += coinsEarn;
        if (coinsEarn > 0) 
        {
            // gameCoins keeps a separate per-game tally that only grows with positive earnings.
            gControl.gameCoins += coinsEarn;
        }
        PlayerPrefs.SetInt("coins", coins);
        gControl.UpdateCoins();

		card.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Casts reflection at the 1-based card level. It is refused while a reflection is active or
    /// the healing spree object is shown.
    /// </summary>
    public void Reflection(GameObject card)             // CARD - REFLECTION
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

        // The same guard as HealingSpree, so the two effects cannot be started while either is
        // active.
        if (gControl.reflectLevel < 1 && !gControl.healingSpree.activeSelf) 
        {
            Destroy(Instantiate(sfxManager.spellBubbles, GameObject.Find("Cards Show Position").transform), 3f);
            card.GetComponent<Card_Script>().CardPlayed ();
			gControl.ReflectionCast (cardUse);

            gControl.Transactions(card.name, false);
            card.GetComponent<Button>().enabled = false;
        }
        else
        {
			card.GetComponent<Card_Script>().IncorrectPlay();
        }
    }

    /// <summary>
    /// Changes tile powers through the tile power manager at the 1-based level. It is refused when
    /// no object tagged "tilepower" exists in the scene.
    /// </summary>
    public void TPChange(GameObject card)               // CARD - TP CHANGE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		// Only the count of active powers is checked here; the change itself is left to
		// TPowerChange.
		GameObject[] activePowers = GameObject.FindGameObjectsWithTag("tilepower");
		if (activePowers.Length < 1) 
		{
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		} else {
			card.GetComponent<Card_Script> ().CardPlayed ();
			tpManager.TPowerChange (cardUse);
            SoundsFX.Instance.Play("magic01");
            gControl.Transactions(card.name, false);
            
        }
    }



    /// <summary>
    /// Lowers the attack of the minion, which takes priority, or of the boss. The amount grows with
    /// the 1-based level, and attack never goes below 1.
    /// </summary>
    public void BossAttack(GameObject card)            // CARD - BOSS LESS ATTACK
	{	
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

        print(card.name + " LEVEL " + cardUse);

        int bossAttack = gControl.bAValue;
        int minionAttack = gControl.minionAValue;

        // A minion counts only while its attack is above 1. Otherwise the boss branch can be taken
        // even though a minion is present.
        if (gControl.minion && minionAttack > 1)
        {
            int available = minionAttack - 1;

			card.GetComponent<Card_Script>().CardPlayed ();

            int quantity = 0;
            // Amount by level: 1 takes 1; 2 takes half the attack, at least 2; 3 takes 80%, at
            // least 3; 4 takes attack minus 1. Casting to int truncates the fraction.
            if (cardUse == 1)
            {
                quantity = 1;
            }
            else if (cardUse == 2)
            {
                quantity = (int)(minionAttack * 0.5f);
                if (quantity < 2) 
                {
                    quantity = 2;
                }
            }
            else if (cardUse == 3) 
            {
                quantity = (int)(minionAttack * 0.8f);
                if (quantity < 3) 
                {
                    quantity = 3;
                }
            }
            else if (cardUse == 4) 
            {
                quantity = (minionAttack - 1);
            }

            // Clamped so that attack stays at least 1. Example: attack 3 at level 2 gives 1.5,
            // truncated to 1, raised to 2, and clamped to 2, leaving 1.
            if (quantity > available) 
            {
                quantity = available;
            }


            gControl.UpdateMinionAttack(-(quantity));

            GameObject efekt = Instantiate(gControl.swordCrack, GameObject.Find("Minion").transform);

            efekt.transform.position = GameObject.FindGameObjectWithTag("minion").transform.position;

            SoundsFX.Instance.Play("break01");
            gControl.Transactions(card.name, false);
            card.GetComponent<Button>().enabled = false;
            
        }
		else if (!gControl.monsterHidden && bossAttack > 1 && ((!gControl.minion || minionAttack <= 1))) 
		{
            // Example: boss attack 6 at level 3 gives 4.8, truncated to 4. That is within the 5
            // available, so the boss is left with 2.
            int available = bossAttack - 1;

            card.GetComponent<Card_Script>().CardPlayed();

            int quantity = 0;
            if (cardUse == 1)
            {
                quantity = 1;
            }
            else if (cardUse == 2)
            {
                quantity = (int)(bossAttack * 0.5f);
                if (quantity < 2)
                {
                    quantity = 2;
                }
            }
            else if (cardUse == 3)
            {
                quantity = (int)(bossAttack * 0.8f);
                if (quantity < 3)
                {
                    quantity = 3;
                }
            }
            else if (cardUse == 4)
            {
                quantity = (bossAttack - 1);
            }

            if (quantity > available)
            {
                quantity = available;
            }


            gControl.UpdateBossAttack(-(quantity));

            GameObject efekt = Instantiate(gControl.swordCrack, gControl.monsterIco.transform);

            efekt.transform.position = GameObject.FindGameObjectWithTag("boss").transform.position;
            SoundsFX.Instance.Play("break01");
            gControl.Transactions(card.name, false);
            card.GetComponent<Button>().enabled = false;
        }
        else
        {
            card.GetComponent<Card_Script>().IncorrectPlay();
        }
    }

    /// <summary>
    /// Lowers the defence of the minion, which takes priority, or of the boss. The amount comes
    /// from a level table and is clamped so defence can reach 0 but never goes negative.
    /// </summary>
    public void BossDeff(GameObject card)           // CARD - BOSS LESS DEFENSE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
        int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

        int bossDeffense = gControl.bDValue;
        int minionDeffense = gControl.minionDValue;
        
        // The minion branch needs positive defence. A minion with 0 defence lets the boss branch
        // run instead.
        if (gControl.minion && minionDeffense > 0)
        {
            int available = minionDeffense;

			card.GetComponent<Card_Script>().CardPlayed ();

            int quantity = 0;
            // Amount by level: 1 and 2 take a flat 1 and 2; 3 takes 35%, at least 3; 4 takes 75%,
            // at least 4.
            if (cardUse == 1)
            {
                quantity = 1;
            }
            else if (cardUse == 2)
            {
                quantity = 2;
            }
            else if (cardUse == 3)
            {
                quantity = (int)(minionDeffense * 0.35f);
                if (quantity < 3)
                {
                    quantity = 3;
                }
            }
            else if (cardUse == 4)
            {
                quantity = (int)(minionDeffense * 0.75f);
                if (quantity < 4)
                {
                    quantity = 4;
                }
            }

            // Example: defence 10 at level 4 gives 7.5, truncated to 7, leaving 3. Defence 3 at
            // level 4 gives 2, raised to 4, clamped to 3, leaving 0.
            if (quantity > available)
            {
                quantity = available;
            }

            gControl.UpdateMinionDeffense(-(quantity));
            GameObject efekt = Instantiate(gControl.shieldBlock, GameObject.Find("Minion").transform);
            efekt.transform.position = GameObject.FindGameObjectWithTag("minion").transform.position;
            SoundsFX.Instance.Play("break01");
			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
        }
        else
		if (!gControl.monsterHidden && bossDeffense > 0 && ((!gControl.minion || minionDeffense <= 0)))
        {
            // The boss branch is used when the boss is visible with positive defence and there is
            // no minion or the minion has no defence left.
            int available = bossDeffense;

			card.GetComponent<Card_Script>().CardPlayed ();

            int quantity = 0;
            if (cardUse == 1)
            {
                quantity = 1;
            }
            else if (cardUse == 2)
            {
                quantity = 2;
            }
            else if (cardUse == 3)
            {
                quantity = (int)(bossDeffense * 0.35f);
                if (quantity < 3)
                {
                    quantity = 3;
                }
            }
            else if (cardUse == 4)
            {
                quantity = (int)(bossDeffense * 0.75f);
                if (quantity < 4)
                {
                    quantity = 4;
                }
            }

            if (quantity > available)
            {
                quantity = available;
            }

            gControl.UpdateBossDeffense(-(quantity));
            GameObject efekt = Instantiate(gControl.shieldBlock, gControl.monsterIco.transform);
            efekt.transform.position = GameObject.FindGameObjectWithTag("boss").transform.position;
            SoundsFX.Instance.Play("break01");
			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
        }
        else 
		{
			card.GetComponent<Card_Script>().IncorrectPlay();
        }
	}

	/// <summary>
	/// Never refuses the play. It grants a fixed 20 gems whatever the card level.
	/// </summary>
	public void Thief01(GameObject card)            // CARD - 20 GEMS
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		// The gem effect and the GemsCalc amount both use the same fixed 20.
		StartCoroutine(sfxManager.CGupEffects("E", 20, GameObject.Find ("Cards Show Position").transform.position));
		
		gControl.GemsCalc (20);
		Instantiate (gControl.magicEffect, GameObject.Find("GemsIco").transform);
        SoundsFX.Instance.Play("magic01");
        gControl.Transactions(card.name, false);

		card.GetComponent<Button>().enabled = false;
	}

	/// <summary>
	/// Sets saved coins to 0, heals the player to full, then clears all four hand slots and refills
	/// each from the deck in slot order. Input is unblocked directly at the end of this method.
	/// </summary>
	public void Paladin01(GameObject card)          // CARD - LIFE BACK AND COINS TO 0
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		card.GetComponent<Card_Script>().CardPlayed ();
		// The card itself is marked played and taken out of its slot here. Its slot is cleared
		// again below along with the others.
		card.GetComponent<Card_Script> ().cardWasPlayed = true;
		card.GetComponent<Card_Script> ().cardPosition = 0;

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;
		// The heal is the gap to the maximum, computed before any changes are made.
		int lifebonus = gControl.playerLifeAmountMax - gControl.playerLifeAmount;

		// The coin effect only shows when there were coins to lose. The reset to 0 happens either
		// way.
		if (PlayerPrefs.GetInt ("coins") > 0) 
		{
			Instantiate(coin, GameObject.Find("CoinIco").transform);
		}
		SoundsFX.Instance.Play("coin01");
		PlayerPrefs.SetInt ("coins", 0);
		gControl.UpdateCoins ();
		gControl.ChangePlayerLife (lifebonus, "PALADIN01");

		gControl.Transactions (card.name, false);
		card.GetComponent<Button>().enabled = false;

		// Plays the hero's "Spell" animation once and queues the looping "Idle1" animation when it
		// completes.
		GameObject.FindGameObjectWithTag ("hero").GetComponent<SkeletonAnimation> ().state.SetAnimation(0, "Spell", false).Complete += (TrackEntry a) =>
		{ GameObject.FindGameObjectWithTag ("hero").GetComponent<SkeletonAnimation> ().state.AddAnimation(0, "Idle1", true, 0); };

        SoundsFX.Instance.Play("explosion01");
		// Each slot is cleared the same way: its card is marked played, moved to the hideout,
		// burned visually, and replaced by NextDeckCard. Once the deck runs out, slots are only
		// cleared.
		deck[cardOnPos1].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos1].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos1].transform.position = cardsHideout.transform.position;
		StartCoroutine(sfxManager.Flames(cardPosition1.transform));
		NextDeckCard(1);

		deck[cardOnPos2].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos2].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos2].transform.position = cardsHideout.transform.position;
		StartCoroutine(sfxManager.Flames(cardPosition2.transform));
        NextDeckCard(2);

		deck[cardOnPos3].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos3].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos3].transform.position = cardsHideout.transform.position;
		StartCoroutine(sfxManager.Flames(cardPosition3.transform));
        NextDeckCard(3);

		deck[cardOnPos4].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos4].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos4].transform.position = cardsHideout.transform.position;
		StartCoroutine(sfxManager.Flames(cardPosition4.transform));
        NextDeckCard(4);

        Destroy(Instantiate(sfxManager.heartUp, GameObject.Find("Player Ico").transform), 3f);

		// Unblocks at once rather than waiting out the card animations started above.
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
	}

	/// <summary>
	/// Deals damage equal to the player's current defence, to the minion if present, otherwise to
	/// the boss. It needs positive player defence and a living target.
	/// </summary>
	public void Barbar01(GameObject card)           // CARD - SHIELD DO BOSS
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		// With 0 defence the card would deal nothing, so it is refused before the target check.
		if (gControl.pDValue > 0) 
		{
			// The boss needs to be visible with life above 0. A minion qualifies when its attack
			// is above 0.
			if((!gControl.monsterHidden && gControl.bossLifeAmount > 0) || (gControl.minion && gControl.minionAValue > 0)){
                card.GetComponent<Card_Script>().specialAnim = true;
                card.GetComponent<Card_Script>().CardPlayed ();

                SoundsFX.Instance.Play("shield01");

                // The minion takes the hit whenever one is present, even if the boss is also
                // exposed.
                if (!gControl.minion) {
					gControl.ChangeBossLife (-gControl.pDValue, "SHIELD");
				} else {
					gControl.ChangeMinionLife (-gControl.pDValue, "SHIELD");
				}

				gControl.Transactions(card.name, false);
				card.GetComponent<Button>().enabled = false;
			} else {
				card.GetComponent<Card_Script> ().IncorrectPlay ();
			}
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Cancels the boss's pending skill. It is only playable while the boss skill sign object is
	/// active.
	/// </summary>
	public void Sorcerer01(GameObject card)           // CARD - HORDE BOSS
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		if (gControl.bossSkill.bossSkillSign.activeSelf) 
		{
			card.GetComponent<Card_Script>().CardPlayed ();

			SoundsFX.Instance.Play("explosion01");
			Instantiate(gControl.detonation, GameObject.Find("SkillCounter").transform);
            // After deactivating the skill, canBossSkill is cleared as well.
            gControl.bossSkill.DeactivateSkill();
			gControl.bossSkill.canBossSkill = false;

			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
		} else {
			card.GetComponent<Card_Script>().IncorrectPlay ();
		}
	}


	/// <summary>
	/// Negative card: it plays, logs the transaction and is flagged for removal at the next full
	/// reshuffle.
	/// </summary>
	public void CardTPDown(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		SoundsFX.Instance.Play("monsterlaugh01");
		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
		card.GetComponent<Card_Script>().removeFromDeck = true;
	}

	/// <summary>
	/// Negative card that shows a loss of howmuch coins as text at the card and at the coin icon.
	/// It is flagged for removal at the next full reshuffle.
	/// </summary>
	public void CardCoinsDown(GameObject card, int howmuch)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		SoundsFX.Instance.Play("monsterlaugh01");
	
        // The same "-howmuch" text is shown at both positions.
        BattlefieldInfoManager.Instance.CreateSmallText("-" + howmuch, GameObject.Find("Cards Show Position").transform.position);
		BattlefieldInfoManager.Instance.CreateSmallText("-" + howmuch, GameObject.Find("CoinIco").transform.position);
        Instantiate(gControl.bleeding, GameObject.Find("CoinIco").transform);

		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
		card.GetComponent<Card_Script>().removeFromDeck = true;
	}

	/// <summary>
	/// Adds howmuch to the saved coin total and flags the card for removal at the next full
	/// reshuffle.
	/// </summary>
	public void CardCoinsUp(GameObject card, int howmuch)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		StartCoroutine(sfxManager.CGupEffects("C", howmuch, GameObject.Find ("Cards Show Position").transform.position));

        int coins = PlayerPrefs.GetInt("coins", 0);
        coins += howmuch;
        // Only a positive amount adds to the per-game tally, while the saved total takes any sign.
        if (howmuch > 0) 
        {
            gControl.gameCoins += howmuch;
        }
        PlayerPrefs.SetInt("coins", coins);
        gControl.UpdateCoins();

		card.GetComponent<Button>().enabled = false;
		card.GetComponent<Card_Script>().removeFromDeck = true;
	}

	/// <summary>
	/// Adds 1 to the tile power whose colour matches the card's exact name. A name matching none of
	/// the four still consumes the card and flags it for removal.
	/// </summary>
	public void CardTPUp(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		card.GetComponent<Card_Script>().CardPlayed ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel + 1;

		SoundsFX.Instance.Play("magic01");

		// Names are compared exactly and depend on "(Clone)" having been stripped when the card
		// was created.
		if (card.name == "Card REDUP") {
			gControl.ChangeTPower ("TP Red", 1);
			StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
		} else if (card.name == "Card GREENUP") {
			gControl.ChangeTPower ("TP Green", 1);
			StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
		} else if (card.name == "Card BLUEUP") {
			gControl.ChangeTPower ("TP Blue", 1);
			StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
		} else if (card.name == "Card YELLOWUP") {
			gControl.ChangeTPower ("TP Yellow", 1);
			StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
		}

		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
		card.GetComponent<Card_Script>().removeFromDeck = true;
	}

	/// <summary>
	/// Playable only when at least one owned card has been played and is not flagged for removal.
	/// The replay itself runs in the card's BackupCard coroutine.
	/// </summary>
	public void Backup(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		int counter = 0;

		// Counts cards that are flagged played but not removeFromDeck, including cards burned by
		// discards.
		for (int i = 0; i < deck.Length; i++) 
		{
			if (deck [i].GetComponent<Card_Script> ().cardWasPlayed && !deck [i].GetComponent<Card_Script> ().removeFromDeck) {
				counter++;
			}
		}
		// CardPlayed is not called on this path. BackupCard is started instead, after the button
		// is disabled.
		if (counter > 0) {
			print ("Zahranych vlastnenych karet: " + counter);

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;

            // For an item card, IsItNewCard is checked with ID 30, its allCards index, and the
            // card is flagged for removal. The same pattern with each card's own index appears in
            // the handlers below.
            if (card.GetComponent<Card_Script>().item) {
                IsItNewCard(card, 30);
                card.GetComponent<Card_Script>().removeFromDeck = true;
            }
            StartCoroutine (card.GetComponent<Card_Script> ().BackupCard ());

		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Sets attack and defence to the value that systemTools.BiggestNumber returns for life, attack
	/// and defence. Life is set to that value capped at maximum life.
	/// </summary>
	public void Balance(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// The only condition is that the player is alive.
		if (gControl.playerLifeAmount > 0) 
		{
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
            if (card.GetComponent<Card_Script>().item) {
                IsItNewCard(card, 33);
                card.GetComponent<Card_Script>().removeFromDeck = true;
            }

            int total = gControl.playerLifeAmount;

			// Example: if the call returns 5 and maximum life is 4, attack and defence become 5
			// and life becomes 4.
			int balancedValue = gControl.systemTools.BiggestNumber (total, gControl.pAValue, gControl.pDValue);

			gControl.pAValue = balancedValue;
			gControl.pDValue = balancedValue;

			if (gControl.playerLifeAmountMax >= balancedValue) 
			{
				gControl.playerLifeAmount = balancedValue;
			} else {
				gControl.playerLifeAmount = gControl.playerLifeAmountMax;
			}

			// Values were assigned directly above. These calls with 0 change nothing and only
			// update the displays.
			gControl.UpdatePlayerLife ();
			gControl.UpdatePlayerAttack (0);
			gControl.UpdatePlayerDeffense (0);

			StartCoroutine (sfxManager.HADeffects ("H", gControl.playerChar, 0, GameObject.Find("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("A", gControl.pAttack, 0, GameObject.Find("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("D", gControl.pDeff, 0, GameObject.Find("Cards Show Position").transform.position));

			Instantiate(gControl.magicEffect, GameObject.Find("Life").transform);
			Instantiate(gControl.magicEffect, GameObject.Find("Attack").transform);
			Instantiate(gControl.magicEffect, GameObject.Find("Deffense").transform);

		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Burns the top undealt card, then grants tile powers by 0-based level. It is refused when
	/// there is no undealt card to burn.
	/// </summary>
	public void CardShred(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// cardOnTop equal to deck.Length means the deck is exhausted and NextCardDiscard would
		// have nothing to burn.
		if (cardOnTop < deck.Length) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
            if (card.GetComponent<Card_Script>().item) {
                IsItNewCard(card, 26);
                card.GetComponent<Card_Script>().removeFromDeck = true;
            }

			// The burn is delayed by 1.5 seconds and tagged "shred" for the card's own discard
			// coroutine.
			NextCardDiscard (1.5f,"shred");
            SoundsFX.Instance.Play("magic01");

            int whatTP = 0;

			// Level 0 rolls two random colours and level 1 rolls four, each adding 1, so the same
			// colour can come up twice. Level 2 gives 1 to every colour and level 3 gives 2 to
			// every colour.
			if (cardUse == 0)
			{
				for (int i = 2; i > 0; i--) 
				{
					// Unity's integer Range excludes its maximum, so this yields 1 to 4, one value
					// per colour branch below.
					whatTP = UnityEngine.Random.Range (1, 5);
					if (whatTP == 1) 
					{
						gControl.ChangeTPower ("TP Red", 1);
						StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 2) {
						gControl.ChangeTPower ("TP Green", 1);
						StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 3) {
						gControl.ChangeTPower ("TP Blue", 1);
						StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 4) {
						gControl.ChangeTPower ("TP Yellow", 1);
						StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
					}
				}
			} else if (cardUse == 1) 
			{
				for (int i = 4; i > 0; i--) 
				{
					whatTP = UnityEngine.Random.Range (1, 5);
					if (whatTP == 1) 
					{
						gControl.ChangeTPower ("TP Red", 1);
						StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 2) 
					{
						gControl.ChangeTPower ("TP Green", 1);
						StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 3) 
					{
						gControl.ChangeTPower ("TP Blue", 1);
						StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 4) 
					{	
						gControl.ChangeTPower ("TP Yellow", 1);
						StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
					}
				}
			}
			else if(cardUse == 2)
			{
				gControl.ChangeTPower ("TP Red", 1);
				StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Green", 1);
				StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Blue", 1);
				StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Yellow", 1);
				StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
			} else if (cardUse == 3) 
			{
				gControl.ChangeTPower ("TP Red", 2);
				StartCoroutine (sfxManager.TPupEffects ("R", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Green", 2);
				StartCoroutine (sfxManager.TPupEffects ("G", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Blue", 2);
				StartCoroutine (sfxManager.TPupEffects ("B", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Yellow", 2);
				StartCoroutine (sfxManager.TPupEffects ("Y", 2, GameObject.Find ("Cards Show Position").transform.position));
			}
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Deals cardLevel+1 damage to the minion if present, otherwise to a visible, living boss. The
	/// card is flagged for removal on every successful play.
	/// </summary>
	public void DeadArm(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// With no minion and no valid boss the card is refused, and the method returns before the
		// transaction.
		if (!gControl.minion) 
		{
			if (!gControl.monsterHidden && !gControl.monsterDead) 
			{
				Destroy(Instantiate(sfxManager.hand, GameObject.Find("Boss Ico").transform), 3f);
				card.GetComponent<Card_Script> ().CardPlayed ();
                SoundsFX.Instance.Play("plesk01");
                gControl.ChangeBossLife(-1 * (cardUse + 1), "");
			} else {
				card.GetComponent<Card_Script> ().IncorrectPlay ();
				return;
			}

		} else {
			Destroy(Instantiate(sfxManager.hand, GameObject.Find("Minion").transform), 3f);
			card.GetComponent<Card_Script> ().CardPlayed ();
            SoundsFX.Instance.Play("plesk01");
            gControl.ChangeMinionLife(-1 * (cardUse + 1), "");
		}
			
		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
		// Flagged for removal whether or not the card is an item. The item branch adds the
		// ownership check with ID 20.
		card.GetComponent<Card_Script>().removeFromDeck = true;

		if (card.GetComponent<Card_Script>().item) {
			IsItNewCard(card, 20);
			card.GetComponent<Card_Script>().removeFromDeck = true;
		}
	}

	/// <summary>
	/// Costs 2 life for attack and defence bonuses that depend on the level. It is refused unless
	/// the player has more than 2 life, so the cost cannot bring life to 0.
	/// </summary>
	public void EvilBlood(GameObject card)              // CARD - EvilBlood
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		print ("cardLevel karty EvilBlood:" + cardUse);

		if (gControl.playerLifeAmount > 2)
		{
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 23);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}

			// The cost is taken before the bonuses are applied.
			gControl.ChangePlayerLife (-2, "VAMPIRISE");
			int bonusA = 0;
			int bonusD = 0;

			// Bonuses by 0-based level: 0 gives +1/+1, 1 gives +1/+2, 2 gives +2/+2, 3 gives +3/+3
			// (attack/defence). Any other level gives 0 for both.
			if (cardUse == 0) {
				bonusA = 1;
				bonusD = 1;
			} else if (cardUse == 1) {
				bonusA = 1;
				bonusD = 2;
			} else if (cardUse == 2) {
				bonusA = 2;
				bonusD = 2;
			} else if (cardUse == 3) {
				bonusA = 3;
				bonusD = 3;
			}

			StartCoroutine (sfxManager.HADeffects ("A", gControl.pAttack, bonusA, GameObject.Find ("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("D", gControl.pDeff, bonusD, GameObject.Find ("Cards Show Position").transform.position));

			gControl.UpdatePlayerAttack (bonusA);
			gControl.UpdatePlayerDeffense (bonusD);
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Copies the boss's life, attack and defence onto the player. It needs a visible, living boss.
	/// </summary>
	public void FairPlay(GameObject card)           // CARD - FAIR PLAY
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if(!gControl.monsterDead && !gControl.monsterHidden){

			card.GetComponent<Card_Script>().CardPlayed ();

			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
			if (card.GetComponent<Card_Script>().item) {
				IsItNewCard(card, 31);
				card.GetComponent<Card_Script>().removeFromDeck = true;
			}

			// The "Hit" animation and bleeding go to whichever side is losing life. With equal
			// life neither side reacts.
			if (gControl.playerLifeAmount > gControl.bossLifeAmount) {
				Instantiate (gControl.bleeding, GameObject.Find ("Player Ico").transform);
                SoundsFX.Instance.Play("ouch01");
				GameObject.FindGameObjectWithTag ("hero").GetComponent<SkeletonAnimation> ().state.SetAnimation(0, "Hit", false).Complete += (TrackEntry a) =>
				{ GameObject.FindGameObjectWithTag ("hero").GetComponent<SkeletonAnimation> ().state.AddAnimation(0, "Idle1", true, 0); };
			}
			else if (gControl.playerLifeAmount < gControl.bossLifeAmount) { 
				Instantiate (gControl.bleeding, GameObject.Find ("Boss Ico").transform);
				GameObject.FindGameObjectWithTag ("boss").GetComponent<SkeletonAnimation> ().state.SetAnimation(0, "Hit", false).Complete += (TrackEntry a) =>
				{ GameObject.FindGameObjectWithTag ("boss").GetComponent<SkeletonAnimation> ().state.AddAnimation(0, "Idle1", true, 0); };
                SoundsFX.Instance.Play("monsterhit01");
			}

			// Life is assigned directly from the boss, without the comparison with maximum life
			// that Balance makes.
			gControl.playerLifeAmount = gControl.bossLifeAmount;
			gControl.pAValue = gControl.bAValue;
			gControl.pDValue = gControl.bDValue;

			StartCoroutine (sfxManager.HADeffects ("H", gControl.playerChar, 0, GameObject.Find ("Cards Show Position").transform.position));			
			StartCoroutine (sfxManager.HADeffects ("A", gControl.pAttack, 0, GameObject.Find ("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("D", gControl.pDeff, 0, GameObject.Find ("Cards Show Position").transform.position));

			StartCoroutine (sfxManager.HADeffects ("H", gControl.monsterIco, 0, GameObject.Find ("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("A", gControl.bAttack, 0, GameObject.Find ("Cards Show Position").transform.position));
			StartCoroutine (sfxManager.HADeffects ("D", gControl.bDeff, 0, GameObject.Find ("Cards Show Position").transform.position));

			// The player values were already set above; these calls update the displays.
			gControl.UpdatePlayerLife ();
			gControl.UpdatePlayerAttack (0);
			gControl.UpdatePlayerDeffense (0);

			Instantiate(gControl.magicEffect, GameObject.Find("Life").transform);
			Instantiate(gControl.magicEffect, GameObject.Find("Attack").transform);
			Instantiate(gControl.magicEffect, GameObject.Find("Deffense").transform);
		}
		else
		{
			card.GetComponent<Card_Script>().IncorrectPlay();
		}
	}

	/// <summary>
	/// Never refuses the play. It adds a share of current life that grows with the level, and at
	/// least as much as the level table's minimum.
	/// </summary>
	public void GodMode(GameObject card)            // CARD - GOD MODE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// Consumed before the amount is worked out, since no state can make this card fail.
		card.GetComponent<Card_Script>().CardPlayed ();
		gControl.Transactions(card.name, false);
		card.GetComponent<Button>().enabled = false;
		if (card.GetComponent<Card_Script>().item) {
			IsItNewCard(card, 34);
			card.GetComponent<Card_Script>().removeFromDeck = true;
		}

		// The share is 0.25, 0.5, 0.75 or 1.0 of current life for levels 0 to 3, with minimums of
		// 1, 2, 3 and 4. Example: 6 life at level 1 gives 3, so life becomes 9. 3 life at level 0
		// gives 0.75, raised to 1.
		float bite = gControl.playerLifeAmount;

		if (cardUse == 0) 
		{
			bite *= 0.25f;
			if (bite < 1f) {
				bite = 1;
			}
		}
		else if (cardUse == 1) {
			bite *= 0.5f;
			if (bite < 2f) {
				bite = 2;
			}
		}
		else if (cardUse == 2) {
			bite *= 0.75f;
			if (bite < 3f) {
				bite = 3;
			}
		}
		else if (cardUse == 3) {
			bite *= 1f;
			if (bite < 4f) {
				bite = 4;
			}
		}

		// The bonus is truncated to int and added directly, without comparing against maximum
		// life, and UpdatePlayerLife is called afterwards.
		gControl.playerLifeAmount += (int)bite;
		StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, (int)bite, GameObject.Find("Cards Show Position").transform.position));

		Destroy(Instantiate(sfxManager.beam, gControl.playerChar.transform), 5f);
        SoundsFX.Instance.Play("beam01");
        Instantiate(gControl.magicEffect, GameObject.Find("Life").transform);
		gControl.UpdatePlayerLife();
	}

	/// <summary>
	/// Activates the healing spree object and stores the 0-based level in hSpreeLevel. It also
	/// clears any poison.
	/// </summary>
	public void HealingSpree(GameObject card)           // CARD - HEALING SPREE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;
		print("cardLevel karty HealingSpree:" + cardUse);

		// The same guard as Reflection: refused while a reflection is active or the spree object
		// is already shown.
		if (gControl.reflectLevel < 1 && !gControl.healingSpree.activeSelf) 
		{
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions(card.name, false);
			card.GetComponent<Button>().enabled = false;
			if (card.GetComponent<Card_Script>().item) {
				IsItNewCard(card, 32);
				card.GetComponent<Card_Script>().removeFromDeck = true;
			}

            Destroy(Instantiate(sfxManager.spellBubbles, GameObject.Find("Cards Show Position").transform), 3f);
            gControl.healingSpree.SetActive(true);
			// hSpreeLevel keeps the raw 0-based cardLevel, not cardLevel+1.
			gControl.hSpreeLevel = cardUse;

			if (gControl.pPoisoned > 0) {
                SoundsFX.Instance.Play("heal01");
                gControl.pPoisoned = 0;
				gControl.poisonCounterText.text = "" + gControl.pPoisoned;
				gControl.poisonCounter.SetActive (false);
			}
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Raises maximum life by 1 and then heals the player to the new maximum. It is only refused
	/// when the player has no life.
	/// </summary>
	public void MaxLifeUp(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (gControl.playerLifeAmount > 0) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);

			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 27);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}

			// The increase comes first, so the heal below fills up to the raised maximum. Example:
			// 5 of 8 becomes 8 of 9 plus 1, a heal of 4.
			gControl.playerLifeAmountMax++;
			gControl.UpdatePlayerLife ();

            Destroy(Instantiate(sfxManager.bigHeart, gControl.playerChar.transform), 3f);
            SoundsFX.Instance.Play("heartbeat01");

            int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
			gControl.ChangePlayerLife (diff, "hospital");
			if (diff > 0) {
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, diff, GameObject.Find ("Cards Show Position").transform.position));
			}

			BattlefieldInfoManager.Instance.CreateSmallText("+", GameObject.Find("Player Ico").transform.position);
			BattlefieldInfoManager.Instance.CreateSmallText("+", GameObject.Find("Life").transform.position);
			Instantiate(gControl.magicEffect, GameObject.Find("Life").transform);

		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Upgrades a hired mercenary by level. Level 0 gives +1 attack, 1 gives +1/+1, 2 gives +2/+1
	/// and 1 life, 3 gives +2/+2 and 2 life. It is refused with no mercenary.
	/// </summary>
	public void MercenaryPlus(GameObject card)              // CARD - MERCENARY UPGRADE
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();

		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (gControl.mercenary) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 24);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}
			if (cardUse == 0) {
				gControl.UpdateMercenaryAttack (1);
				StartCoroutine (sfxManager.HADeffects ("A", gControl.merAttack, 1, GameObject.Find ("Cards Show Position").transform.position));
			} else if (cardUse == 1) {
				gControl.UpdateMercenaryAttack (1);
				StartCoroutine (sfxManager.HADeffects ("A", gControl.merAttack, 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.UpdateMercenaryDeffense (1);
				StartCoroutine (sfxManager.HADeffects ("D", gControl.merDeff, 1, GameObject.Find ("Cards Show Position").transform.position));
			} else if (cardUse == 2) {
				gControl.UpdateMercenaryAttack (2);
				StartCoroutine (sfxManager.HADeffects ("A", gControl.merAttack, 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.UpdateMercenaryDeffense (1);
				StartCoroutine (sfxManager.HADeffects ("D", gControl.merDeff, 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeMercenaryLife (1, "");
				StartCoroutine (sfxManager.HADeffects ("H", gControl.mercenaryPrfb, 1, GameObject.Find ("Cards Show Position").transform.position));
			} else if (cardUse == 3) {
				gControl.UpdateMercenaryAttack (2);
				StartCoroutine (sfxManager.HADeffects ("A", gControl.merAttack, 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.UpdateMercenaryDeffense (2);
				StartCoroutine (sfxManager.HADeffects ("D", gControl.merDeff, 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeMercenaryLife (2, "");
				StartCoroutine (sfxManager.HADeffects ("H", gControl.mercenaryPrfb, 2, GameObject.Find ("Cards Show Position").transform.position));
			}

		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Kills the present minion outright by setting its life to 0 and calling MinionIsDead. It is
	/// refused with no minion.
	/// </summary>
	public void MinionFatalKill(GameObject card)            // CARD - KILL MINION
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (gControl.minion) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 28);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}

			// Life is set directly and shown, then MinionIsDead runs after the effects are
			// spawned.
			gControl.minionLifeAmount = 0;
			gControl.UpdateMinionLife ();
            Instantiate(gControl.bleeding, GameObject.Find("Minion").transform);
            SoundsFX.Instance.Play("explosion01");
            Instantiate(gControl.detonation, GameObject.Find("Minion").transform);
            gControl.MinionIsDead();
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Playable only while the boss is visible, alive and asleep. monsterSleep is set by the Sleep
	/// card.
	/// </summary>
	public void NightShadow(GameObject card)            // CARD - NIGHT SHADOW
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (!gControl.monsterDead && !gControl.monsterHidden && gControl.monsterSleep) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 25);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}
            SoundsFX.Instance.Play("magic01");

            int whatTP = 0;

			// The same tile power table as CardShred: two or four random +1 rolls for levels 0 and
			// 1, then +1 or +2 to every colour for levels 2 and 3.
			if (cardUse == 0)
			{
				for (int i = 2; i > 0; i--) 
				{
					whatTP = UnityEngine.Random.Range (1, 5);
					if (whatTP == 1) 
					{
						gControl.ChangeTPower ("TP Red", 1);
						StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 2) {
						gControl.ChangeTPower ("TP Green", 1);
						StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 3) {
						gControl.ChangeTPower ("TP Blue", 1);
						StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 4) {
						gControl.ChangeTPower ("TP Yellow", 1);
						StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
					}
				}
			} else if (cardUse == 1) 
			{
				for (int i = 4; i > 0; i--) 
				{
					whatTP = UnityEngine.Random.Range (1, 5);
					if (whatTP == 1) 
					{
						gControl.ChangeTPower ("TP Red", 1);
						StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 2) 
					{
						gControl.ChangeTPower ("TP Green", 1);
						StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 3) 
					{
						gControl.ChangeTPower ("TP Blue", 1);
						StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
					} else if (whatTP == 4) 
					{	
						gControl.ChangeTPower ("TP Yellow", 1);
						StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
					}
				}
			}
			else if(cardUse == 2)
			{
				gControl.ChangeTPower ("TP Red", 1);
				StartCoroutine (sfxManager.TPupEffects ("R", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Green", 1);
				StartCoroutine (sfxManager.TPupEffects ("G", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Blue", 1);
				StartCoroutine (sfxManager.TPupEffects ("B", 1, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Yellow", 1);
				StartCoroutine (sfxManager.TPupEffects ("Y", 1, GameObject.Find ("Cards Show Position").transform.position));
			} else if (cardUse == 3) 
			{
				gControl.ChangeTPower ("TP Red", 2);
				StartCoroutine (sfxManager.TPupEffects ("R", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Green", 2);
				StartCoroutine (sfxManager.TPupEffects ("G", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Blue", 2);
				StartCoroutine (sfxManager.TPupEffects ("B", 2, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangeTPower ("TP Yellow", 2);
				StartCoroutine (sfxManager.TPupEffects ("Y", 2, GameObject.Find ("Cards Show Position").transform.position));
			}
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Adds cardLevel+1 paralysed turns to the minion if present, otherwise to a visible, living
	/// boss, and loops the "Paralyzed" animation.
	/// </summary>
	public void Paralyze(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		// The outer guard matches the inner branches, so one of them always runs once the card is
		// consumed.
		if (gControl.minion || (!gControl.monsterDead && !gControl.monsterHidden)) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 21);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}
            SoundsFX.Instance.Play("spider01");
            if (gControl.minion)
			{
				Destroy(Instantiate(sfxManager.paralyzedSignal, GameObject.Find("Minion").transform), 3f);
				gControl.minionParalyzedCounter.SetActive (true);
				// Turns add to any existing count, so repeated plays stack.
				gControl.minionParalyzed += cardUse + 1;
				gControl.minionParalyzedCounterText.text = "" + gControl.minionParalyzed;
				GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Paralyzed", true);
			}
			else if (!gControl.minion && !gControl.monsterDead && !gControl.monsterHidden)
			{
				Destroy(Instantiate(sfxManager.paralyzedSignal, GameObject.Find("Boss Ico").transform), 3f);
				gControl.bossParalyzedCounter.SetActive (true);
				gControl.bossParalyzed += cardUse + 1;
				gControl.bossParalyzedCounterText.text = "" + gControl.bossParalyzed;
				GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Paralyzed", true);
	
			} 
		} else 
		{
			card.GetComponent<Card_Script>().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Stabs the minion if present, otherwise a visible, living boss. It deals 1 damage at once and
	/// adds cardLevel+1 to that target's poison counter.
	/// </summary>
	public void PoisonStab(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (gControl.minion || (!gControl.monsterDead && !gControl.monsterHidden)) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				print (card.name + "will be removed from deck.");
				IsItNewCard (card, 19);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}
            SoundsFX.Instance.Play("poison01");
            if (gControl.minion)
			{
				Destroy(Instantiate(sfxManager.dagger, GameObject.Find("Minion").transform), 3f);
				Instantiate(gControl.poisoning, GameObject.Find("Minion").transform);
				// The immediate damage is a flat 1 whatever the level. Only the poison amount
				// scales.
				gControl.ChangeMinionLife (-1, "stab");

				gControl.minionPoisonCounter.SetActive (true);
				// Poison adds to any existing amount. Example: 2 plus a level 1 card gives 4.
				gControl.minionPoisoned += cardUse + 1;
				gControl.minionPoisonCounterText.text = "" + gControl.minionPoisoned;
			}
			else if (!gControl.minion && !gControl.monsterDead && !gControl.monsterHidden)
			{
				Destroy(Instantiate(sfxManager.dagger, GameObject.Find("Boss Ico").transform), 3f);
				Instantiate(gControl.poisoning, GameObject.Find("Boss Ico").transform);
				gControl.ChangeBossLife (-1, "stab");

				gControl.bossPoisonCounter.SetActive (true);
				gControl.bossPoisoned += cardUse + 1;
				gControl.bossPoisonCounterText.text = "" + gControl.bossPoisoned;
			}
		}
		else
		{
			card.GetComponent<Card_Script>().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Exchanges attack and defence on the minion if present, otherwise on a visible, living boss.
	/// </summary>
	public void Swap(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;

		if (gControl.minion) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 22);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}

			// Both values are read before either is written, so the exchange uses the old values.
			// Example: attack 5 and defence 1 become attack 1 and defence 5.
			int mDeff = gControl.minionDValue;
			int mAtt = gControl.minionAValue;

			Instantiate (gControl.itemsManager.magicCloud, gControl.minionDeff.transform);
			Instantiate (gControl.itemsManager.magicCloud, gControl.minionAttack.transform);
            SoundsFX.Instance.Play("magic02");
            gControl.minionDValue = mAtt;
			gControl.minionAValue = mDeff;


				BattlefieldInfoManager.Instance.CreateSmallText (""+gControl.minionAValue, gControl.minionAttack.transform.position);
				BattlefieldInfoManager.Instance.CreateSmallText (""+gControl.minionDValue, gControl.minionDeff.transform.position);


			// The labels are written here directly rather than through the controller's update
			// methods.
			gControl.minionDeff.GetComponentInChildren<Text>().text = "" + gControl.minionDValue;
			gControl.minionAttack.GetComponentInChildren<Text>().text = "" + gControl.minionAValue;

			StartCoroutine (sfxManager.SwapValuesVisual (gControl.minionDeff.transform.position, gControl.minionAttack.transform.position, GameObject.Find ("Minion").transform.position));

		} else if (!gControl.minion && !gControl.monsterDead && !gControl.monsterHidden) {
			card.GetComponent<Card_Script> ().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button> ().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 22);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}

			int bDeff = gControl.bDValue;
			int bAtt = gControl.bAValue;

			Instantiate (gControl.itemsManager.magicCloud, gControl.bDeff.transform);
			Instantiate (gControl.itemsManager.magicCloud, gControl.bAttack.transform);
            SoundsFX.Instance.Play("magic02");
            gControl.bDValue = bAtt;
			gControl.bAValue = bDeff;


				BattlefieldInfoManager.Instance.CreateSmallText(""+gControl.bAValue, gControl.bAttack.transform.position);
				BattlefieldInfoManager.Instance.CreateSmallText(""+gControl.bDValue, gControl.bDeff.transform.position);


			gControl.bDeff.GetComponentInChildren<Text>().text = "" + gControl.bDValue;
			gControl.bAttack.GetComponentInChildren<Text>().text = "" + gControl.bAValue;

			StartCoroutine (sfxManager.SwapValuesVisual (gControl.bDeff.transform.position, gControl.bAttack.transform.position, GameObject.Find ("Boss Ico").transform.position));

		}else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}
		

	/// <summary>
	/// Drains the mercenary's attack, defence and life into the player. It is refused with no
	/// mercenary.
	/// </summary>
	public void Wendigo(GameObject card)
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		int cardUse = card.GetComponent<Card_Script>().cardLevel;
		print ("cardLevel karty " + card.name + " :" + cardUse);

		if (gControl.mercenary) {
			card.GetComponent<Card_Script>().CardPlayed ();

			gControl.Transactions (card.name, false);
			card.GetComponent<Button>().enabled = false;
			if (card.GetComponent<Card_Script> ().item) {
				IsItNewCard (card, 29);
				card.GetComponent<Card_Script> ().removeFromDeck = true;
			}
            Instantiate(gControl.bleeding, GameObject.Find("Mercenary").transform);

			int attckBite = 0;
			int deffBite = 0;
			int lifeBite = 0;

			// Amount by 0-based level: 1, 2 or 3 of each stat for levels 0 to 2. Level 3 takes
			// everything the mercenary has.
			if (cardUse == 0) {
				attckBite = 1;
				deffBite = 1;
				lifeBite = 1;
			}
			else if (cardUse == 1)
			{
				attckBite = 2;
				deffBite = 2;
				lifeBite = 2;
			}
			else if (cardUse == 2)
			{
				attckBite = 3;
				deffBite = 3;
				lifeBite = 3;
			}
			else if (cardUse == 3)
			{
				attckBite = gControl.merAValue;
				deffBite = gControl.merDValue;
				lifeBite = gControl.merLifeAmount;
			}

			// Each amount is clamped to what the mercenary currently has, so no stat goes below 0.
			if (attckBite > gControl.merAValue) {
				attckBite = gControl.merAValue;
			}
			if (deffBite > gControl.merDValue) {
				deffBite = gControl.merDValue;
			}
			if (lifeBite > gControl.merLifeAmount) {
				lifeBite = gControl.merLifeAmount;
			}

			print ("attckBite:" + attckBite + " deffBite:" + deffBite + " lifeBite:" + lifeBite);

			// Life moves only when the player is below maximum, and the amount is capped at the
			// missing life. Example: player 8 of 10 with a life amount of 3 moves only 2.
			if (lifeBite > 0 && gControl.playerLifeAmount < gControl.playerLifeAmountMax) {
				int diff = gControl.playerLifeAmountMax - gControl.playerLifeAmount;
				if (diff < lifeBite) {
					lifeBite = diff;
				}
				StartCoroutine (sfxManager.HADeffects ("H", gControl.playerIco, lifeBite, GameObject.Find ("Cards Show Position").transform.position));
				gControl.ChangePlayerLife (lifeBite, "");
				gControl.ChangeMercenaryLife (-lifeBite, "VAMPIRISE");
			}
			if (attckBite > 0) {
				StartCoroutine (sfxManager.HADeffects ("A", gControl.playerIco, attckBite, GameObject.Find ("Cards Show Position").transform.position));
				gControl.UpdatePlayerAttack (attckBite);
				// Attack is taken from merAValue directly and the label is updated by hand.
				// Defence below goes through UpdateMercenaryDeffense instead.
				gControl.merAValue -= attckBite;

				BattlefieldInfoManager.Instance.CreateRedText ("-" + attckBite, gControl.merAttack.transform.position);
				gControl.merAttack.GetComponentInChildren<Text>().text = "" + gControl.merAValue;
			}

			if (deffBite > 0) {
				StartCoroutine (sfxManager.HADeffects ("D", gControl.playerIco, deffBite, GameObject.Find ("Cards Show Position").transform.position));
				gControl.UpdatePlayerDeffense (deffBite);
				gControl.UpdateMercenaryDeffense (-deffBite);
			}

			// The hit animation on the object tagged "sidekick" plays only if the mercenary still
			// has life after the drain.
			if (gControl.merLifeAmount > 0) {
				GameObject.FindGameObjectWithTag ("sidekick").GetComponent<SkeletonAnimation> ().state.SetAnimation(0, "Hit", false).Complete += (TrackEntry a) =>
				{ GameObject.FindGameObjectWithTag ("sidekick").GetComponent<SkeletonAnimation> ().state.AddAnimation(0, "Idle1", true, 0); };
			}
		} else {
			card.GetComponent<Card_Script> ().IncorrectPlay ();
		}
	}

	/// <summary>
	/// Clears all four hand slots and refills each from the deck in slot order. Only cards not yet
	/// played get the ash and double-size flame effects.
	/// </summary>
	public void DiscardHand()
	{
        SoundsFX.Instance.Play("burning01");
        // Slots whose card was already played are still moved and refilled, just without the burn
        // effect.
        if (!deck[cardOnPos1].GetComponent<Card_Script>().cardWasPlayed) {
			Instantiate (sfxManager.ash01, cardPosition1.transform);
			GameObject flames = Instantiate (sfxManager.flames01, cardPosition1.transform);
			flames.transform.localScale *= 2;
		}
		deck[cardOnPos1].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos1].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos1].transform.position = cardsHideout.transform.position;
		// Once the deck is exhausted NextDeckCard deals nothing, and the slot stays empty.
		NextDeckCard(1);

		if (!deck[cardOnPos2].GetComponent<Card_Script>().cardWasPlayed) {
			Instantiate (sfxManager.ash01, cardPosition2.transform);
			GameObject flames = Instantiate (sfxManager.flames01, cardPosition2.transform);
			flames.transform.localScale *= 2;
		}
		deck[cardOnPos2].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos2].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos2].transform.position = cardsHideout.transform.position;
		NextDeckCard(2);

		if (!deck[cardOnPos3].GetComponent<Card_Script>().cardWasPlayed) {
			Instantiate (sfxManager.ash01, cardPosition3.transform);
			GameObject flames = Instantiate (sfxManager.flames01, cardPosition3.transform);
			flames.transform.localScale *= 2;
		}
		deck[cardOnPos3].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos3].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos3].transform.position = cardsHideout.transform.position;
		NextDeckCard(3);

		if (!deck[cardOnPos4].GetComponent<Card_Script>().cardWasPlayed) {
			Instantiate (sfxManager.ash01, cardPosition4.transform);
			GameObject flames = Instantiate (sfxManager.flames01, cardPosition4.transform);
			flames.transform.localScale *= 2;
		}
		deck[cardOnPos4].GetComponent<Card_Script>().cardWasPlayed = true;
		deck[cardOnPos4].GetComponent<Card_Script>().cardPosition = 0;
		deck[cardOnPos4].transform.position = cardsHideout.transform.position;
		NextDeckCard(4);
	}

	/// <summary>
	/// Full reshuffle. Cards flagged removeFromDeck are destroyed, the rest are shuffled and
	/// rebound to their new indexes, and all are reset to unplayed. The first four are dealt to the
	/// slots, cardOnTop is set to 4, and input is unblocked after one second.
	/// </summary>
	public void ShuffleDeck()
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
		// Counts the cards to keep so that the new array has no empty slots.
		int keptCount = 0;
		for (int i = 0; i < deck.Length; i++) 
		{
			keptCount++;
			if (deck [i].GetComponent<Card_Script> ().removeFromDeck) {
				keptCount--;
			}
		}
		GameObject[] refreshed = new GameObject[keptCount];
		int next = 0;
		for (int i = 0; i < deck.Length; i++) 
		{
			if (!deck [i].GetComponent<Card_Script> ().removeFromDeck) {
				refreshed [next] = deck [i];
				next++;
			} else {
				// Removed cards are destroyed here and do not appear in the new array.
				Destroy (deck [i]);
			}
		}
		deck = refreshed;
		// Each position from the end down to 1 swaps with a random lower index. Unity's integer
		// Range excludes i, so a card never swaps with itself. Example with 3 cards: i=2 picks 0
		// or 1, then i=1 picks 0.
		for (int i = deck.Length - 1; i > 0; i--)
		{
			int n = UnityEngine.Random.Range(0, i);
			GameObject tmp = deck[i];
			deck[i] = deck[n];
			deck[n] = tmp;
		}
		for (int i = 0; i < deck.Length; i++) 
		{
			if (deck [i] != null) {
				// Rebinding with the new index is needed because shuffling moved the card. A
				// listener still holding the old index would point at another card.
				deck [i].GetComponent<Card_Script> ().AddButtListener (i);
				deck [i].transform.position = cardsHideout.transform.position;
				deck [i].GetComponent<Card_Script> ().cardWasPlayed = false;
			}
			else { 
				print ("NECO JE V RITI!");
			}
		}
		// The first four cards are dealt with delays of 0, 0.1, 0.2 and 0.3 seconds. With fewer
		// than four cards only those slots are dealt, while cardOnTop is still set to 4.
		for (int i = 0; i < deck.Length; i++) 
		{
			deck[i].GetComponent<Button>().enabled = true;
			if (i == 0) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition1.transform.position, 1);
				cardOnPos1 = i;
			} else if (i == 1) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.1f, cardPosition2.transform.position, 2);
				cardOnPos2 = i;
			} else if (i == 2) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.2f, cardPosition3.transform.position, 3);
				cardOnPos3 = i;
			} else if (i == 3) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.3f, cardPosition4.transform.position, 4);
				cardOnPos4 = i;
			}
		} 
		StartCoroutine (gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().UnblockAfterTime(1f));
        cardOnTop = 4;
		// The hero skill manager is started after every full reshuffle.
		GameObject.Find ("Heroes Skill Manager").GetComponent<heroes_skill_manager> ().StartMe ();
	}

	/// <summary>
	/// The same rebuild, shuffle, rebind and four-card deal as ShuffleDeck, but without blocking or
	/// unblocking input and without starting the hero skill manager.
	/// </summary>
	public void ReshuffleBackup()
	{
		int keptCount = 0;
		for (int i = 0; i < deck.Length; i++) 
		{
			keptCount++;
			if (deck [i].GetComponent<Card_Script> ().removeFromDeck) {
				keptCount--;
			}
		}
		GameObject[] refreshed = new GameObject[keptCount];
		int next = 0;
		for (int i = 0; i < deck.Length; i++) 
		{
			if (!deck [i].GetComponent<Card_Script> ().removeFromDeck) {
				refreshed [next] = deck [i];
				next++;
			} else {
				Destroy (deck [i]);
			}
		}
		deck = refreshed;
		for (int i = deck.Length - 1; i > 0; i--)
		{
			int n = UnityEngine.Random.Range(0, i);
			GameObject tmp = deck[i];
			deck[i] = deck[n];
			deck[n] = tmp;
		}
		for (int i = 0; i < deck.Length; i++) 
		{
			if (deck [i] != null) {
				deck [i].GetComponent<Card_Script> ().AddButtListener (i);
				deck [i].transform.position = cardsHideout.transform.position;
				deck [i].GetComponent<Card_Script> ().cardWasPlayed = false;
			}
			else { 
				print ("NECO JE V RITI!");
			}
		}
		for (int i = 0; i < deck.Length; i++) 
		{
			deck[i].GetComponent<Button>().enabled = true;
			if (i == 0) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition1.transform.position, 1);
				cardOnPos1 = i;
			} else if (i == 1) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.1f, cardPosition2.transform.position, 2);
				cardOnPos2 = i;
			} else if (i == 2) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.2f, cardPosition3.transform.position, 3);
				cardOnPos3 = i;
			} else if (i == 3) {
				deck [i].GetComponent<Card_Script> ().MoveCard (false, 0.3f, cardPosition4.transform.position, 4);
				cardOnPos4 = i;
			}
		} 
		cardOnTop = 4;
	}

	/// <summary>
	/// Shuffles the hand cards together with the undealt cards and redeals the four slots, leaving
	/// played cards where they are. It runs only when at least one undealt card exists.
	/// </summary>
	public void ShuffleRestOfDeck()
	{
		gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();

		// Undealt cards plus the four in hand. Example: 10 cards with cardOnTop 7 gives 3+4=7.
		// With no undealt cards the count stays 0.
		int unplayedCount = deck.Length - cardOnTop;
		if (unplayedCount > 0) {
			unplayedCount += 4;
		}

		// At least five means at least one undealt card. The array size assumes that exactly these
		// cards are the ones not flagged played.
		if (unplayedCount >= 5) {
			GameObject[] refreshed = new GameObject[unplayedCount];
			int next = 0;
			// Every card is parked in the hideout first, so only the redealt slots end up visible.
			for (int i = 0; i < deck.Length; i++) {
				deck [i].transform.position = cardsHideout.transform.position;
				if (!deck [i].GetComponent<Card_Script> ().cardWasPlayed) {
					deck [i].GetComponent<Card_Script> ().cardPosition = 0;
					refreshed [next] = deck [i];
					next++;
				} 
			}
			for (int i = refreshed.Length - 1; i > 0; i--)
			{
				int n = UnityEngine.Random.Range(0, i);
				GameObject tmp = refreshed[i];
				refreshed[i] = refreshed[n];
				refreshed[n] = tmp;
			}

			next = 0; 
			// Shuffled cards are written back into the unplayed positions in order, so played
			// cards keep their indexes.
			for (int i = 0; i < deck.Length; i++) {
				if (!deck [i].GetComponent<Card_Script> ().cardWasPlayed) {
					deck [i] = refreshed [next];
					next++;
				}
			}

			// The slot indexes are not changed, so each slot now holds whichever shuffled card
			// landed at its old position.
			for (int i = 0; i < 4; i++) {
				if (i == 0) {
					deck [cardOnPos1].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition1.transform.position, 1);
				} else if (i == 1) {
					deck [cardOnPos2].GetComponent<Card_Script> ().MoveCard (false, 0.1f, cardPosition2.transform.position, 2);
				} else if (i == 2) {
					deck [cardOnPos3].GetComponent<Card_Script> ().MoveCard (false, 0.2f, cardPosition3.transform.position, 3);
				} else if (i == 3) {
					deck [cardOnPos4].GetComponent<Card_Script> ().MoveCard (false, 0.3f, cardPosition4.transform.position, 4);
				}
			}
			StartCoroutine (gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().UnblockAfterTime(1f));
		}
	}


	/// <summary>
	/// Shuffles only the undealt part of the deck, from cardOnTop to the end, and leaves dealt
	/// cards and slot indexes alone.
	/// </summary>
	public void ShuffleUndealed()
	{
		int undealtCount = deck.Length - cardOnTop;

		// With one or zero undealt cards there is nothing to reorder.
		if (undealtCount > 1) {
			GameObject[] refreshed = new GameObject[undealtCount];
			int next = 0;
			for (int i = cardOnTop; i < deck.Length; i++) {
				refreshed [next] = deck [i];
				next++;
			}
			for (int i = refreshed.Length - 1; i > 0; i--)
			{
				int n = UnityEngine.Random.Range(0, i);
				GameObject tmp = refreshed[i];
				refreshed[i] = refreshed[n];
				refreshed[n] = tmp;
			}

			next = 0; 
			for (int i = cardOnTop; i < deck.Length; i++) {
				deck [i] = refreshed [next];
				next++;
			}
		}
	}

	/// <summary>
	/// Deals deck[cardOnTop] into the given slot, records its index in that slot's field and
	/// advances cardOnTop. A position outside 1 to 4 still advances cardOnTop without moving the
	/// card.
	/// </summary>
	public void NextDeckCard(int position)                      // potiahni dalsiu poradovu kartu na poziciu zadanu parametrom
	{
		if (cardOnTop < deck.Length) 
		{
			// Button and raycast target are turned back on because NextCardDiscard and other paths
			// switch them off.
			deck[cardOnTop].GetComponent<Button>().enabled = true;
			deck[cardOnTop].GetComponent<Image>().raycastTarget = true;
			if (position == 1) 
			{
				deck [cardOnTop].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition1.transform.position, 1);
				cardOnPos1 = cardOnTop;
			} 
			else if (position == 2) 
			{
				deck [cardOnTop].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition2.transform.position, 2);
				cardOnPos2 = cardOnTop;
			} 
			else if (position == 3) 
			{
				deck [cardOnTop].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition3.transform.position, 3);
				cardOnPos3 = cardOnTop;
			} 
			else if (position == 4) 
			{
				deck [cardOnTop].GetComponent<Card_Script> ().MoveCard (false, 0, cardPosition4.transform.position, 4);
				cardOnPos4 = cardOnTop;
			}
			cardOnTop++;
		} else
		{
			// With the deck exhausted nothing is dealt, and for a sorcerer hero the skill object
			// is also hidden.
			if (gControl.heroType == "sorcerer") 
			{
                sorcererSkill.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Burns the top undealt card without dealing it. The card is marked played and made
	/// unclickable, and its discard coroutine runs with the given delay and mode.
	/// </summary>
	public void NextCardDiscard(float waitTime, string how)                      // potiahni a zahod 
	{
		if (cardOnTop < deck.Length) 
		{
			deck[cardOnTop].GetComponent<Button>().enabled = false;
			deck [cardOnTop].GetComponent<Card_Script> ().cardWasPlayed = true;
			deck [cardOnTop].GetComponent<Card_Script> ().cardPosition = 0;
			deck[cardOnTop].GetComponent<Image>().raycastTarget = false;
			// Advances cardOnTop right away, while the discard animation is still running.
			StartCoroutine (deck [cardOnTop].GetComponent<Card_Script> ().CardToDiscard (waitTime,how));
			cardOnTop++;
		} else
		{
			if (gControl.heroType == "sorcerer") 
			{
                sorcererSkill.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Thief skill: shows a copy of the next undealt card without dealing it. With an empty
	/// remaining deck it only shows the unavailable message.
	/// </summary>
	public void NextCardShow()
	{
		if (cardOnTop < deck.Length) 
		{
            gControl.sfxManager.BubleBoom(GameObject.Find("Heroes Skill Manager").GetComponent<heroes_skill_manager>().skillThief.transform);
            BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["thiefSkillActivated"], GameObject.Find("Heroes Skill Manager").transform.position);
			gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block ();
			// The preview is a new instance, disabled and flagged played. The deck entry itself is
			// left unchanged and still comes next.
			GameObject preview = Instantiate (deck[cardOnTop], this.transform);
			preview.GetComponent<Button>().enabled = false;
			preview.GetComponent<Card_Script> ().cardWasPlayed = true;
			preview.GetComponent<Card_Script> ().cardPosition = 0;
			preview.GetComponent<Image>().raycastTarget = false;
			SoundsFX.Instance.Play("magic01");
			print (preview.name);
			StartCoroutine (preview.GetComponent<Card_Script> ().ShowNextCard ());
		} else
		{
            BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["thiefSkillUnavailable"], GameObject.Find("Heroes Skill Manager").transform.position);
        }
	}

	/// <summary>
	/// Appends a card to the end of the deck, parks it, strips "(Clone)" from its name, binds its
	/// listener to the last index, then shuffles it in among the undealt cards.
	/// </summary>
	public void AddCardToDeck(GameObject newCard)               // pridanie novej karty
	{
		int newLength = deck.Length;
		// A new array one longer is allocated and filled, since C# arrays cannot grow in place.
		GameObject[] newDeck = new GameObject[newLength + 1];
		for (int i = 0; i < deck.Length; i++) 
		{
			newDeck [i] = deck [i];
		}
		newDeck [newDeck.Length - 1] = newCard;
		deck = newDeck;
		deck [deck.Length - 1].transform.position = cardsHideout.transform.position;
		deck [deck.Length - 1].name = deck [deck.Length - 1].name.Replace ("(Clone)", "");
		deck [deck.Length - 1].GetComponent<Card_Script>().AddButtListener (deck.Length - 1);
		deck [deck.Length - 1].GetComponent<Card_Script>().cardWasPlayed = false;
		// The new card sits at or beyond cardOnTop, so it is always inside the range that
		// ShuffleUndealed reorders.
		ShuffleUndealed ();
	}


	/// <summary>
	/// Returns true for every card.
	/// </summary>
	public bool IsInteractable(GameObject card)
	{
		return true;
	}

	/// <summary>
	/// Returns the same fixed text for every name.
	/// </summary>
	public string CardDescription(string cName)
	{
		return "DESCRIPTION";
	}

	/// <summary>
	/// Overwrites one character of a saved card string with the character whose code is to, then
	/// saves it under the same key and refreshes the level badges. Example: to 49 stores '1'.
	/// </summary>
	public void ChangeCardStatus(string kind, int id, int to)           // kind: "deck" or "collection1" or "collection2"
	{
		// For "deck", the key depends on the hero type. With a hero type outside the four, full
		// stays empty and the indexer below throws.
		string full = "";
		if (kind == "deck" && gControl.heroType == "barbar") {
			full = PlayerPrefs.GetString ("cardsDeck1");
		}
		if (kind == "deck" && gControl.heroType == "thief") {
			full = PlayerPrefs.GetString ("cardsDeck2");
		}
		if (kind == "deck" && gControl.heroType == "sorcerer") {
			full = PlayerPrefs.GetString ("cardsDeck3");
		}
		if (kind == "deck" && gControl.heroType == "paladin") {
			full = PlayerPrefs.GetString ("cardsDeck4");
		}
		if (kind == "collection1") 
		{
			full = PlayerPrefs.GetString ("cardsColl1");
		}
		else if (kind == "collection2") 
		{
			full = PlayerPrefs.GetString ("cardsColl2");
		}			

		// id must be inside the string's length, or the StringBuilder indexer throws.
		System.Text.StringBuilder sb = new System.Text.StringBuilder(full);
		sb[id] = (char)(to);
		full = sb.ToString();
		// A "deck" write for any hero other than thief, sorcerer or paladin goes to cardsDeck1.
		// That matches the barbar read above.
		if (kind == "deck" && gControl.heroType == "thief") 
		{
			PlayerPrefs.SetString ("cardsDeck2", full);
		}
		else if (kind == "deck" && gControl.heroType == "sorcerer") 
		{
			PlayerPrefs.SetString ("cardsDeck3", full);
		}
		else if (kind == "deck" && gControl.heroType == "paladin") 
		{
			PlayerPrefs.SetString ("cardsDeck4", full);
		}
		else if (kind == "deck") 
		{
			PlayerPrefs.SetString ("cardsDeck1", full);
		}
		else if (kind == "collection1") 
		{
			PlayerPrefs.SetString ("cardsColl1", full);
		}
		else if (kind == "collection2") 
		{
			PlayerPrefs.SetString ("cardsColl2", full);
		}
		SetCardLevels ();
	}

	/// <summary>
	/// Returns the character's code minus 48: '0' gives 0 and '5' gives 5. Characters after '9'
	/// give 10 and above, which is how deck codes up to 35 fit in one character.
	/// </summary>
	public int NumberOfCard(char pismeno)
	{
		int zmena = pismeno;
		return zmena - 48;
	}

	/// <summary>
	/// Destroys every existing object tagged "cardlevel" before each deck card rebuilds its level
	/// display, so the badges are not duplicated.
	/// </summary>
	public void SetCardLevels()
	{
		GameObject[] cOldLevels = GameObject.FindGameObjectsWithTag ("cardlevel");
		for (int i = 0; i < cOldLevels.Length; i++) 
		{
			Destroy (cOldLevels [i]);
		}

		for (int i = 0; i < deck.Length; i++) 
		{
			deck[i].GetComponent<Card_Script>().CardLevel();
		}
	}

	/// <summary>
	/// Reports whether the card with this ID was not yet owned in the saved collection string. If
	/// not, it shows an ownership animation, stores it as owned and unlocks the matching
	/// achievement. The ID is the card's allCards index.
	/// </summary>
	public bool IsItNewCard(GameObject card, int cardID)
	{
		// Character code 48 is '0', meaning not owned. Any other character counts as owned and
		// returns false without changes. cardID must be inside the string.
		if (PlayerPrefs.GetString ("cardsColl1") [cardID] == 48) 
		{
			// A separate copy is shown at the "Cards Mid Hideout" position under the game UI, so
			// the played card itself is unaffected.
			GameObject novaKarta = Instantiate (card, GameObject.Find ("Game UI").transform);
			novaKarta.transform.position = GameObject.Find ("Cards Mid Hideout").transform.position;
			novaKarta.transform.rotation = Quaternion.identity;
			StartCoroutine (novaKarta.GetComponent<Card_Script> ().CardNowOwned ());
			// Writes '1' at this ID, so later calls for the same card return false.
			ChangeCardStatus ("collection1", cardID, 49);

            // GOOGLE PLAY ACHIEVEMENTS FOR CARDS IDs
            if (cardID == 19) 
            {
                // Only IDs 19 to 34 have achievements here. Other IDs are still recorded as owned
                // but unlock nothing.
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_19");
            }
            if (cardID == 20)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_20");
            }
            if (cardID == 21)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_21");
            }
            if (cardID == 22)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_22");
            }
            if (cardID == 23)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_23");
            }
            if (cardID == 24)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_24");
            }
            if (cardID == 25)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_25");
            }
            if (cardID == 26)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_26");
            }
            if (cardID == 27)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_27");
            }
            if (cardID == 28)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_28");
            }
            if (cardID == 29)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_29");
            }
            if (cardID == 30)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_30");
            }
            if (cardID == 31)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_31");
            }
            if (cardID == 32)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_32");
            }
            if (cardID == 33)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_33");
            }
            if (cardID == 34)
            {
                GooglePlayServices.Instance.UnlockAchievement("ACHIEVEMENT_ID_CARD_34");
            }

            return true;
		} 
		else 
		{
			return false;
		}
	}
    /// <summary>
    /// Only "trashcanbite" is recognised; any other name does nothing.
    /// </summary>
    public void StartAnim(string whichAnim)
    {
        if (whichAnim == "trashcanbite")
        {
            SoundsFX.Instance.Play("bite01");
            GameObject animObject = Instantiate(trashCanAnim, GameObject.Find("Drop Card Position").transform);
            // The spawned object destroys itself when the non-looping "Bite1" animation completes.
            animObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Bite1", false).Complete += (TrackEntry a) =>
            { Destroy(animObject); };
        }
    }

    /// <summary>
    /// Builds a localisation key from the card ID zero-padded to three digits and the 1-based
    /// level, and returns the text found under it. Example: ID 7 and level 1 give
    /// "card007name2level".
    /// </summary>
    public string CardName(int cardID, int cardLevel)
    {
        string cardName = "card";
        string code = cardID.ToString();
        string template = "000";
        int templateIndex = 2;
        // Digits are copied from right to left into "000". An ID longer than three digits drives
        // the index below 0 and the write throws.
        for (int i = code.Length - 1; i >= 0; i--) {                // nastav template na rovnky tvar, napr 44 vytvorim 044
            System.Text.StringBuilder sb = new System.Text.StringBuilder(template);
            sb[templateIndex] = code[i];
            template = sb.ToString();
            templateIndex--;
        }
        cardName += template + "name" + (cardLevel + 1).ToString() + "level";
        print(code.Length);
        print(cardName);

        // A key that does not exist in I18n.Fields fails at this lookup.
        return I18n.Fields[cardName];
    }

    /// <summary>
    /// Coroutine that adds coins to the saved total and the per-game tally. It shows the gain as
    /// text and spawns up to three coin effects with short random pauses between them.
    /// </summary>
    public IEnumerator CoinsUp(int coins)
    {
        // Only a positive amount adds to the per-game tally. The saved total takes the value with
        // its sign.
        if (coins > 0)
        {
            gControl.gameCoins += coins;
        }
        int allCoins = PlayerPrefs.GetInt("coins", 0);
        allCoins += coins;
        PlayerPrefs.SetInt("coins", allCoins);
        gControl.UpdateCoins();

        BattlefieldInfoManager.Instance.CreateSmallText("+" + coins, GameObject.Find("Cards Show Position").transform.position);
        BattlefieldInfoManager.Instance.CreateSmallText("+" + coins, GameObject.Find("CoinIco").transform.position);

        SoundsFX.Instance.Play("chestopen01");
        int coinsReal = coins;
        // The visuals are capped at three coins while coinsReal keeps the full amount for the
        // final text. Example: 7 coins spawn three coin effects, but every text shows +7.
        if (coins > 3)
            coins = 3;
        for (int i = 1; i <= coins; i++)
        {
            Instantiate(coin, GameObject.Find("CoinIco").transform);
            SoundsFX.Instance.Play("coin01");
            yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.2f));
        }

        // The final text is placed at the object named "Card COINSUP", which must exist in the
        // scene when the loop ends.
        BattlefieldInfoManager.Instance.CreateSmallText("+" + coinsReal, GameObject.Find("Card COINSUP").transform.position);

        yield return null;
    }

}
