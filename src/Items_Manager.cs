/*
 * Resolves what happens when a dungeon tile reveals its hidden item, and again when the player
 * clicks the item icon left on that tile. CheckItems reads the tile's itemsID and applies any
 * effect that happens on reveal through Game_Controller: life, attack and defence, poison,
 * paralysis, coins, gems or the four coloured powers. It then spawns that item's icon prefab under
 * the tile and wires the icon's button to a handler such as Chest, Trap, Bonus or Lotery. Many
 * handlers share one roll from 1 to 8: a penalty on 1, coins on 2–3, a gem on 4, a random power on
 * 5–6 and nothing on 7–8. Coins are stored in PlayerPrefs "coins" and also added to
 * gControl.gameCoins. The coroutines only animate, and Start must find its collaborators by scene
 * name before any handler runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

public class Items_Manager : MonoBehaviour
{
	/// <summary>
	/// Description panels for ShowInfoAbout. It hides every one of them, shows the itemInfo
	/// container, then turns on the single panel whose name fragment matches the clicked object.
	/// </summary>
	public GameObject itemInfo, potionHealthInfo, shield01Info, chestInfo, trap01Info, sword01Info, poison01Info, magnet01Info, bomb01Info, coconInfo, webInfo, purseInfo, minionInfo, steroidsInfo, rainbowHoleInfo, thiefInfo, moonstoneInfo, woodooInfo, rootInfo, loteryInfo, bwireInfo, whornInfo, idolInfo, mirrorInfo, magicfireInfo, reflectInfo, keyInfo, doorInfo;

	/// <summary>
	/// Icon prefabs that MagnetVisual in this class flies from the player's attack and defence
	/// slots toward the boss.
	/// </summary>
	public GameObject signalIcoSword, signalIcoShield;
	/// <summary>
	/// magicCloud is the puff spawned on almost every reveal, pick-up and deletion. dustCloud is
	/// spawned only by CardPreview, when the card face appears.
	/// </summary>
	public GameObject magicCloud, dustCloud;
	/// <summary>
	/// These four references are overwritten in Start by scene lookup, so values set in the
	/// inspector do not survive into play.
	/// </summary>
	public Game_Controller gControl;
	public Dungeon_Room room;
	public Cards_Manager cardManager;
	public SFX_Manager sfxManager;
	/// <summary>
	/// coin is spawned by CoinsUp for each animated coin. CoinsUp spawns at most three, whatever
	/// amount it credits.
	/// </summary>
	public GameObject coin, coinDown;
	/// <summary>
	/// gem is spawned by GemsUp. netEffect is attached to "Player Guy" by the web item and
	/// destroyed after 3 s. trap01Effect is the penalty animation played by Bonus.
	/// </summary>
	public GameObject gem, netEffect, trap01Effect;
	/// <summary>
	/// Icon prefabs picked by item id in CheckItems and ItemPreview. Each needs a Button somewhere
	/// in its children for the click listener. Handlers that disable clicks also expect a Button
	/// and an Image on the root, and some need a SkeletonAnimation child.
	/// </summary>
	public GameObject bossIcon, doorIcon, chestIcon, trap01Icon, minion01Icon, shield01Icon, sword01Icon, potionH01Button, heartIco, poison01Icon, magnet01Icon, bomb01Icon,
	cardIcon, webIcon, purseIcon, coconIcon, steroidsIcon, holeIcon, thiefIcon, moonstoneIcon, woodooIcon, rootIcon, loteryIcon, wireIcon, hornIcon, idolIcon, mirrorIcon, fireIcon, switchIcon,
	xCardIcon;
	/// <summary>
	/// Paid spins left on a lottery. The field belongs to the manager, so spins on every lottery
	/// icon draw on the same count. Lotery sets it back to 5 when an icon runs out.
	/// </summary>
	public int loteryRounds = 5;



	// Start is called before the first frame update
	void Start()
	{
		// Each lookup goes by exact object name. If any of these objects is missing from the
		// scene, GameObject.Find returns null and the GetComponent call on it throws.
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
		room = GameObject.Find("Room").GetComponent<Dungeon_Room>();
		cardManager = GameObject.Find("Cards Manager").GetComponent<Cards_Manager>();
		sfxManager = GameObject.Find("SFX Manager").GetComponent<SFX_Manager>();
	}

	//Podle ID itemu zahodime nebo vyvolame funkci

	public void CheckItems(int buttNr)
	{
		// buttNr indexes room.roomArrayV, the tiles of the current room. The id is read once here,
		// so at most one of the id blocks below runs. An id of 0, or any id not handled here,
		// falls straight through to the reset and BombCheck at the end.
		int id = room.roomArrayV[buttNr].GetComponent<Tile_script>().itemsID;

		//Klic/boss
		if (id == 1)
		{

			// A hidden boss that is awake jumps into view at "Zero Position" and becomes
			// monsterAhead. A hidden boss that is asleep is only moved, with no animation and
			// monsterAhead left alone. A boss already in view is not touched. In all three cases a
			// boss icon is left whose click calls Key.
			if (gControl.monsterHidden && !gControl.monsterSleep)
			{
				gControl.monsterHidden = false;
				gControl.monsterAhead = true;
				GameObject.Find("Boss").transform.position = (GameObject.Find("Zero Position").transform.position);
				SoundsFX.Instance.Play("monsterhit01");
				// The Complete handler queues a looping Idle1 with no delay, so the boss settles
				// into idle once the one-shot Jump finishes.
				GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Jump", false).Complete += delegate
					{
						GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true,0);
					};
			}
			else if (gControl.monsterHidden && gControl.monsterSleep)
			{
				gControl.monsterHidden = false;
				GameObject.Find("Boss").transform.position = (GameObject.Find("Zero Position").transform.position); 		
			}
			GameObject boss = Instantiate(bossIcon, room.roomArrayV[buttNr].transform);
			// The lambda captures this call's boss and buttNr, so each icon's click reaches the
			// tile it was spawned on.
			boss.GetComponentInChildren<Button>().onClick.AddListener(() => { Key(boss, buttNr); });
		}

		//Dvere
		if (id == 2)
		{
			// The door opens only when the boss's life is at 0 and the key has been taken. With
			// life still above 0 or no key, the closed door is shown instead. The door prefab is
			// parented by finding the tile by name, so tile names need to be unique.
			if (gControl.bossLifeAmount > 0 || gControl.key == false)
			{
				SoundsFX.Instance.Play("doorthump01");
				Instantiate(gControl.dDoorClosed, GameObject.Find(room.roomArrayV[buttNr].name).transform);
			}
			else
			{
				SoundsFX.Instance.Play("dooropen01");
				Instantiate(gControl.dDoorOpened, GameObject.Find(room.roomArrayV[buttNr].name).transform);
			}
			// Set on either outcome, so finding a closed door still counts as discovering it.
			gControl.doorsDiscovered = true;
		}

		//Lod
		if (id == 3)
		{
			GameObject chest = Instantiate(chestIcon, room.roomArrayV[buttNr].transform);
			chest.GetComponentInChildren<Button>().onClick.AddListener(() => { Chest(chest, buttNr); });
		}

		//Past
		if (id == 4)
		{
			// A trap costs one life as soon as it is revealed. The icon it leaves can be clicked
			// for Trap's own roll, which can hurt once more.
			gControl.ChangePlayerLife(-1, "trap");
			SoundsFX.Instance.Play("trap01");
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);
			GameObject trap = Instantiate(trap01Icon, room.roomArrayV[buttNr].transform);
			trap.GetComponentInChildren<Button>().onClick.AddListener(() => { Trap(trap, buttNr); });
		}

		//Stit
		if (id == 5)
		{
			GameObject shield = Instantiate(shield01Icon, room.roomArrayV[buttNr].transform);
			shield.GetComponentInChildren<Button>().onClick.AddListener(() => { Shield(shield, buttNr); });
		}

		//Mec
		if (id == 6)
		{
			GameObject sword = Instantiate(sword01Icon, room.roomArrayV[buttNr].transform);
			sword.GetComponentInChildren<Button>().onClick.AddListener(() => { Sword(sword, buttNr); });
		}

		//Lektvar
		if (id == 7)
		{
			GameObject hPotion = Instantiate(potionH01Button, room.roomArrayV[buttNr].transform);
			hPotion.GetComponentInChildren<Button>().onClick.AddListener(() => { HealthPotion(hPotion, buttNr); });
		}

		//Otrava
		if (id == 8)//Otravny
		{
			SoundsFX.Instance.Play("poison01");
			gControl.poisonCounter.SetActive(true);
			// Random.Range with integer bounds excludes the maximum, so 2 to 4 turns are added on
			// top of any poison already running. Example: 3 turns left and a roll of 4 gives 7.
			gControl.pPoisoned += Random.Range(2, 5);
			gControl.poisonCounterText.text = "" + gControl.pPoisoned;
			print("Otrava na " + gControl.pPoisoned + " kola.");

			GameObject poison = Instantiate(poison01Icon, room.roomArrayV[buttNr].transform);

			// The poisoning effect plays on the tile. The poison icon spawned above waits for a
			// click to run Poison.
			Instantiate(gControl.poisoning, room.roomArrayV[buttNr].transform);

			poison.GetComponentInChildren<Button>().onClick.AddListener(() => { Poison(poison, buttNr); });
		}

		//Magnet
		if (id == 9)
		{
			Transform hide = room.roomArrayV[buttNr].transform;
			bool shieldTaken = false;
			bool swordTaken = false;
			// The magnet takes 20% of each stat, truncated, but at least 1. Example: attack 7
			// gives 1.4, so 1 is taken. Attack 12 gives 2. Defence 3 gives 0, raised to 1.
			int pmec = (int)(gControl.pAValue * 0.2f);
			if (pmec < 1)
			{
				pmec = 1;
			}
			int pstit = (int)(gControl.pDValue * 0.2f);
			if (pstit < 1)
			{
				pstit = 1;
			}
			print("Mecu muze byt odecteno " + pmec);
			print("Stitu muze byt odecteno " + pstit);
			// Attack is taken only above 1. For any attack of 2 or more, the amount worked out
			// above is at most attack minus 1, so the player keeps at least 1 attack. Defence is
			// taken whenever it is above 0 and can reach 0.
			if (gControl.pAValue > 1)
			{
				swordTaken = true;
				gControl.UpdatePlayerAttack(-pmec);
				gControl.UpdateBossAttack(pmec);
				SoundsFX.Instance.Play("magic01");
			}
			if (gControl.pDValue > 0)
			{
				shieldTaken = true;
				gControl.UpdatePlayerDeffense(-pstit);
				gControl.UpdateBossDeffense(pstit);
				SoundsFX.Instance.Play("magic01");
			}
			// The flying-icon animation from the SFX manager runs only when something was actually
			// moved to the boss.
			if (shieldTaken || swordTaken)
			{
				StartCoroutine(sfxManager.MagnetVisual(shieldTaken, swordTaken, "boss", hide.transform.position));
			}


			GameObject magnet = Instantiate(magnet01Icon, room.roomArrayV[buttNr].transform);
			magnet.GetComponentInChildren<Button>().onClick.AddListener(() => { Magnet(magnet, buttNr); });


		}

		//Bomba
		if (id == 10)
		{
			// The bomb is renamed "bomb" so that ShowInfoAbout's "bomb" match finds it. Its
			// countdown starts at 3, 4 or 5 and is shown on its label.
			GameObject bomb = Instantiate(bomb01Icon, room.roomArrayV[buttNr].transform);
			bomb.GetComponentInChildren<Button>().onClick.AddListener(() => { Bomb(bomb, buttNr); });
			bomb.name = "bomb";
			bomb.GetComponent<BombItem>().countdown = Random.Range(3, 6);
			bomb.GetComponentInChildren<Text>().text = "" + bomb.GetComponent<BombItem>().countdown;
		}

		//Kokon
		if (id == 11)
		{
			GameObject cocon = Instantiate(coconIcon, room.roomArrayV[buttNr].transform);
			cocon.GetComponentInChildren<Button>().onClick.AddListener(() => { Cocon(cocon, buttNr); });
		}

		//Sit
		if (id == 12)
		{
			// The web adds 2 to 4 turns of paralysis. The random rotation of 0 to 360 degrees only
			// varies how each web looks.
			SoundsFX.Instance.Play("spider01");
			gControl.paralyzedCounter.SetActive(true);
			gControl.pParalyzed += Random.Range(2, 5);
			gControl.paralyzedCounterText.text = "" + gControl.pParalyzed;
			GameObject web = Instantiate(webIcon, room.roomArrayV[buttNr].transform);
			web.GetComponentInChildren<Button>().onClick.AddListener(() => { Web(web, buttNr); });
			web.transform.Rotate(0, 0, Random.Range(-180.0f, 180.0f));

			GameObject webeffect = Instantiate(netEffect, GameObject.Find("Player Guy").transform);
			Destroy(webeffect, 3f);

		}

		//Penezenka
		if (id == 13)
		{
			GameObject purse = Instantiate(purseIcon, room.roomArrayV[buttNr].transform);
			purse.GetComponentInChildren<Button>().onClick.AddListener(() => { Purse(purse, buttNr); });
		}

		//Karticka
		if (id == 14)
		{
			// This is only a starting value. The roll of 1 to 10 below maps each number to exactly
			// one card prefab, so every outcome overwrites it.
			GameObject cardRight = gControl.cardManager.cardRedDown;			
			int cardX = Random.Range(1, 11);
			if (cardX == 1)
			{
				cardRight = gControl.cardManager.cardRedDown;
			}
			if (cardX == 2)
			{
				cardRight = gControl.cardManager.cardGreenDown;
			}
			if (cardX == 3)
			{
				cardRight = gControl.cardManager.cardBlueDown;
			}
			if (cardX == 4)
			{
				cardRight = gControl.cardManager.cardYellowDown;
			}
			if (cardX == 5)
			{
				cardRight = gControl.cardManager.cardRedUp;
			}
			if (cardX == 6)
			{
				cardRight = gControl.cardManager.cardGreenUp;
			}
			if (cardX == 7)
			{
				cardRight = gControl.cardManager.cardBlueUp;
			}
			if (cardX == 8)
			{
				cardRight = gControl.cardManager.cardYellowUp;
			}
			if (cardX == 9)
			{
				cardRight = gControl.cardManager.card5CoinsUp;
			}
			if (cardX == 10)
			{
				cardRight = gControl.cardManager.card10CoinsDown;
			}
			// The card tile leaves no clickable icon, so it is marked drained at once rather than
			// through DeleteItem.
			room.roomArrayV[buttNr].GetComponent<Tile_script>().drained = true;

			// CardPreview animates the icon and shows its own copy of cardRight. The deck receives
			// a separate instance, made on the next line.
			StartCoroutine(CardPreview(buttNr, cardIcon, cardRight));
			gControl.cardManager.AddCardToDeck(Instantiate(cardRight, gControl.cardManager.transform));		
			
		}

		//Hnizdo
		if (id == 15)
		{


			// The nest hires a minion at once and releases the blocking canvas. Its icon's later
			// click goes to Minion for another roll.
			gControl.MinionControl("hire");

			gControl.blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();

			GameObject nest = Instantiate(minion01Icon, room.roomArrayV[buttNr].transform);
			nest.GetComponentInChildren<Button>().onClick.AddListener(() => { Minion(nest, buttNr); });
		}

		//Steroidy
		if (id == 16)
		{
			GameObject itemIcon = Instantiate(steroidsIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Steroids(itemIcon, buttNr); });
		}

		//Duha
		if (id == 17)
		{
			// Revealing this item costs 1 of each coloured power that is above 0, through
			// ChangeTPowerWithoutEffect. It then rolls a coin flip, stored coins against stored
			// gems. The icon's later click runs RHole.
			GameObject itemIcon = Instantiate(holeIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { RHole(itemIcon, buttNr); });

			SoundsFX.Instance.Play("minus01");
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);

				if (gControl.tPowerRed > 0)
				{
					gControl.ChangeTPowerWithoutEffect("TP Red", -1);
					Instantiate(gControl.bleeding, GameObject.Find("RedTPIco").transform);
					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-1", GameObject.Find("RedTPIco").transform.position);

					StartCoroutine(sfxManager.TPdownEffects("R", 1, room.roomArrayV[buttNr].transform.position));
				}
				if (gControl.tPowerYellow > 0)
				{
					gControl.ChangeTPowerWithoutEffect("TP Yellow", -1);
					Instantiate(gControl.bleeding, GameObject.Find("YellowTPIco").transform);
					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-1", GameObject.Find("YellowTPIco").transform.position);

					StartCoroutine(sfxManager.TPdownEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
				}
				if (gControl.tPowerBlue > 0)
				{
					gControl.ChangeTPowerWithoutEffect("TP Blue", -1);
					Instantiate(gControl.bleeding, GameObject.Find("BlueTPIco").transform);
					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-1", GameObject.Find("BlueTPIco").transform.position);

					StartCoroutine(sfxManager.TPdownEffects("B", 1, room.roomArrayV[buttNr].transform.position));
				}
				if (gControl.tPowerGreen > 0)
				{
					gControl.ChangeTPowerWithoutEffect("TP Green", -1);
					Instantiate(gControl.bleeding, GameObject.Find("GreenTPIco").transform);
					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-1", GameObject.Find("GreenTPIco").transform.position);

					StartCoroutine(sfxManager.TPdownEffects("G", 1, room.roomArrayV[buttNr].transform.position));
				}

				


			// Random.Range(0, 2) gives 0 or 1, an even chance between losing coins and losing
			// gems.
			int coinFlip = Random.Range(0, 2);
			if (coinFlip == 0)
			{
				int coinLoss = PlayerPrefs.GetInt("coins");
				// 20% of stored coins, truncated. Example: 47 gives 9, leaving 38. With fewer than
				// 5 coins the loss is 0 and the block below is skipped.
				coinLoss = (int)(coinLoss * 0.2f);
				if (coinLoss > 0)
				{
					int coinsLeft = PlayerPrefs.GetInt("coins") - coinLoss;
					PlayerPrefs.SetInt("coins", coinsLeft);
					gControl.UpdateCoins();

					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-" + coinLoss, GameObject.Find("Coins Text").transform.position);
					StartCoroutine(sfxManager.CGdownEffects("C", coinLoss, room.roomArrayV[buttNr].transform.position));
				}
			}
			else
			{
				int gemLoss = PlayerPrefs.GetInt("gems");
				// 10% of stored gems, truncated, but at least 1 if any gems are held. Example: 7
				// gems gives 0, which is raised to 1. 25 gems gives 2. With no gems nothing
				// happens.
				gemLoss = (int)(gemLoss * 0.1f);
				if (gemLoss < 1 && PlayerPrefs.GetInt("gems") > 0)
				{
					gemLoss = 1;
				}
				if (gemLoss > 0)
				{
					int gemsLeft = PlayerPrefs.GetInt("gems") - gemLoss;
					PlayerPrefs.SetInt("gems", gemsLeft);
					gControl.UpdateGems();

					BattlefieldInfoManager.Instance.CreateTopRowMinusText("-" + gemLoss, GameObject.Find("Gems Text").transform.position);
					StartCoroutine(sfxManager.CGdownEffects("G", gemLoss, room.roomArrayV[buttNr].transform.position));
				}
			}
		}

		//Zlodej

		if (id == 18)
		{
			// The thief icon's own click goes to Bonus. The thief itself takes every other
			// revealed, tagged item in the room.
			GameObject itemIcon = Instantiate(thiefIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			GameObject[] itemsInRoom;
			// Every object tagged "item" is collected. This covers item icons on other tiles of
			// the room.
			itemsInRoom = GameObject.FindGameObjectsWithTag("item");
			int itemie = 0;
			for (int i = 0; i < itemsInRoom.Length; i++)
			{
				int vyrusit = itemsInRoom[i].transform.parent.GetComponent<Tile_script>().keepItID;
				// Items on tiles whose keepItID is 1, 2 or 18 are left alone. The first loop only
				// counts, to size roomPOS.
				if (vyrusit != 1 && vyrusit != 2 && vyrusit != 18)
				{
					itemie++;
				}
			}
			Vector3[] roomPOS = new Vector3[itemie];
			print("ukradnutelnych predmetu v mistnosti: " + itemie);

			for (int item = 0; item < itemsInRoom.Length; item++)
			{
				Transform par = itemsInRoom[item].transform.parent;
				int vyrusit = itemsInRoom[item].transform.parent.GetComponent<Tile_script>().keepItID;
				if (vyrusit != 1 && vyrusit != 2 && vyrusit != 18)
				{
					// roomPOS is filled from the end backwards while itemie counts down. Example:
					// 3 stealable items fill slots 2, 1 and 0. The test here must stay identical
					// to the counting loop, or an index falls outside the array.
					roomPOS[itemie - 1] = itemsInRoom[item].transform.position;
					itemie--;
					itemsInRoom[item].transform.parent.GetComponent<Tile_script>().drained = true;
					Instantiate(magicCloud, par.transform);
					// Destroy in Unity waits until the end of the frame, so the items are still
					// reachable while this loop reads their positions.
					Destroy(itemsInRoom[item]);
				}
			}
			print("Zlodejicek se muze zobrazit az na " + roomPOS.Length + " pozicich.");
			// The Thief component receives every position an item was taken from.
			itemIcon.GetComponentInChildren<Thief>().ThiefAction(roomPOS);
			SoundsFX.Instance.Play("funnylaugh01");

		}

		//Kamen
		if (id == 19)
		{
			GameObject itemIcon = Instantiate(moonstoneIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Moonstone(itemIcon, buttNr); });
		}

		//Panenka
		if (id == 20)
		{
			GameObject itemIcon = Instantiate(woodooIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Woodoo(itemIcon, buttNr); });
		}

		//Koren
		if (id == 21)
		{
			GameObject[] itemsInRoom;
			// Every "item"-tagged object and the "roomdoor" object are removed. The root icon is
			// spawned only after this search, so it is not in the list and survives.
			itemsInRoom = GameObject.FindGameObjectsWithTag("item");
			for (int item = 0; item < itemsInRoom.Length; item++)
			{
				Destroy(itemsInRoom[item]);
			}
			GameObject door = GameObject.FindGameObjectWithTag("roomdoor");
			if (door)
			{
				Destroy(door);
			}
			GameObject itemIcon = Instantiate(rootIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			SoundsFX.Instance.Play("magic01");
			// Every tile except the one clicked is made clickable again and given back its first
			// sprite and image colours. Tiles still holding an item they have not revealed keep
			// it.
			for (int tileNr = 0; tileNr < room.roomArrayV.Length; tileNr++)
			{
				if (tileNr != buttNr)
				{
					room.roomArrayV[tileNr].GetComponent<Button>().interactable = true;
					room.roomArrayV[tileNr].GetComponent<Tile_script>().tilenow.GetComponent<SpriteRenderer>().color = room.roomArrayV[tileNr].GetComponent<Tile_script>().initTileSpriteColor;
					room.roomArrayV[tileNr].GetComponent<Tile_script>().tilenow.GetComponent<Image>().color = room.roomArrayV[tileNr].GetComponent<Tile_script>().initTileImageColor;

					// Only tiles already emptied (itemsID 0) that once held something (keepItID
					// not 0) get a new item. keepIt can never be 0 inside this block.
					if (room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID == 0 && room.roomArrayV[tileNr].GetComponent<Tile_script>().keepItID != 0)
					{
						Instantiate(magicCloud, room.roomArrayV[tileNr].transform);
						int keepIt = room.roomArrayV[tileNr].GetComponent<Tile_script>().keepItID;

						int[] randomEnemieArr = { 4, 8, 9, 10, 12 };
						// Ordinary items become one of the five hazard ids in randomEnemieArr.
						// Random.Range(0, 5) reaches all five indexes. keepItID is overwritten
						// too, so the tile now remembers the hazard rather than what it first
						// held.
						if (keepIt != 0 && keepIt != 1 && keepIt != 2)
						{
							room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID = randomEnemieArr[Random.Range(0, 5)];
							room.roomArrayV[tileNr].GetComponent<Tile_script>().keepItID = room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID;
						}
						else if (keepIt == 1 && gControl.key)
						{
							room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID = 0;

						}
						else if (keepIt == 2)
						{
							// The door tile gets its id back and doorsDiscovered is cleared, so
							// the door has to be found again.
							gControl.doorsDiscovered = false;
							room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID = room.roomArrayV[tileNr].GetComponent<Tile_script>().keepItID;
						}
						else
						{
							room.roomArrayV[tileNr].GetComponent<Tile_script>().itemsID = room.roomArrayV[tileNr].GetComponent<Tile_script>().keepItID;
						}
					}
				}
			}
		}

		//Loterie
		if (id == 22)
		{
			GameObject itemIcon = Instantiate(loteryIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Lotery(itemIcon, buttNr); });
		}

		//Ostny
		if (id == 23)
		{
			GameObject itemIcon = Instantiate(wireIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			// Barbed wire calls the card manager's NextCardDiscard with no delay and the "freeze"
			// mode. Its icon leads to Bonus.
			cardManager.NextCardDiscard(0f, "freeze");
			SoundsFX.Instance.Play("incantation01");
		}

		//Trubka
		if (id == 24)
		{
			GameObject itemIcon = Instantiate(hornIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			// The horn is drawn at sorting order 2 while it plays "toot", then dropped back to 0
			// before looping Idle.
			itemIcon.GetComponentInChildren<MeshRenderer>().sortingOrder = 2;
			itemIcon.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "toot", false).Complete += delegate
			{
				itemIcon.GetComponentInChildren<MeshRenderer>().sortingOrder = 0; itemIcon.GetComponentInChildren<SkeletonAnimation>().state.AddAnimation(0, "Idle", true, 0);
			};
			SoundsFX.Instance.Play("horn01");
			// Every tile still hiding a boss (id 1) or a nest (id 15) is pressed through its
			// Tile_script, loses its tile power, and has its id zeroed below, so it will not
			// trigger again.
			for (int item = 0; item < room.roomArrayV.Length; item++)
			{
				int hiddenID = room.roomArrayV[item].GetComponent<Tile_script>().itemsID;
				if (hiddenID == 1 || hiddenID == 15)
				{

					room.roomArrayV[item].GetComponent<Tile_script>().ThisButtPress();
					DeleteTilePower(item);
					SoundsFX.Instance.Play("minus01");
					// A living boss is woken, unhidden and brought into view, and its attempt
					// counter is reset to 0. A dead boss only leaves a key icon if the key has not
					// been taken. With the boss dead and the key held, the tile gets nothing
					// beyond the press and the removal of its tile power.
					if (hiddenID == 1 && gControl.monsterDead == false)
					{
						gControl.monsterSleep = false;
						gControl.monsterHidden = false;
						gControl.monsterAhead = true;
						gControl.nrOfAtempts = 0;
						gControl.UpdateAttempts();
						GameObject.Find("Boss").transform.position = (GameObject.Find("Zero Position").transform.position);
						GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Jump", false).Complete += delegate
						{
							GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0);
						};
						// A copy is needed because C# shares one for-loop variable across every
						// pass. A lambda that captured item would read its final value, not this
						// tile's index.
						int buttNrInA = item;
						GameObject boss = Instantiate(bossIcon, room.roomArrayV[item].transform);
						room.roomArrayV[item].GetComponent<Tile_script>().itemsID = 0;
						Instantiate(magicCloud, room.roomArrayV[item].transform);
						boss.GetComponentInChildren<Button>().onClick.AddListener(() => { Key(boss, buttNrInA); });
					}
					else if (hiddenID == 1 && gControl.monsterDead == true && gControl.key == false)
					{
						int buttNrInA = item;
						GameObject boss = Instantiate(bossIcon, room.roomArrayV[item].transform);
						room.roomArrayV[item].GetComponent<Tile_script>().itemsID = 0;
						Instantiate(magicCloud, room.roomArrayV[item].transform);
						boss.GetComponentInChildren<Button>().onClick.AddListener(() => { Key(boss, buttNrInA); });
					}
					else if (hiddenID == 15)
					{
						gControl.MinionControl("hire");
						GameObject nest = Instantiate(minion01Icon, room.roomArrayV[item].transform);
						room.roomArrayV[item].GetComponent<Tile_script>().itemsID = 0;
						Instantiate(magicCloud, room.roomArrayV[item].transform);
						// A nest found by the horn hires the minion straight away. Its icon is
						// only a removable leftover, with no Minion roll.
						nest.GetComponentInChildren<Button>().onClick.AddListener(() => { DeleteWithEffect(nest); });
					}
				}
			}
		}

		//Idol
		if (id == 25)
		{
			GameObject itemIcon = Instantiate(idolIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { EvilIdol(itemIcon, buttNr); });

			// The idol gives +1 attack, +1 defence and +1 life to the minion, if one exists. It
			// does the same for the boss, if the boss is alive and in view. With neither present
			// it only leaves the icon, whose click runs EvilIdol.
			if (gControl.minion || (!gControl.monsterDead && !gControl.monsterHidden))
			{
				SoundsFX.Instance.Play("monsterlaugh01");
				if (gControl.minion)
				{
					gControl.UpdateMinionAttack(1);
					gControl.UpdateMinionDeffense(1);
					gControl.ChangeMinionLife(1, "");
				}
				if (!gControl.monsterDead && !gControl.monsterHidden)
				{

					// The maximum is raised before the life is added, so the new life fits under
					// bossLifeAmountMax. Example: life 5 with max 5 becomes max 6, then life 6.
					int bossMaxLife = gControl.bossLifeAmount + 1;
					if (bossMaxLife > gControl.bossLifeAmountMax) { gControl.bossLifeAmountMax = bossMaxLife; }

					gControl.UpdateBossAttack(1);
					gControl.UpdateBossDeffense(1);
					gControl.ChangeBossLife(1, "");
				}

			}
		}

		//Zrcadlo
		if (id == 26)
		{
			GameObject itemIcon = Instantiate(mirrorIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });

			// The mirror swaps the player's attack and defence by writing the fields directly,
			// without calling UpdatePlayerAttack or UpdatePlayerDeffense. Example: attack 4,
			// defence 1 becomes attack 1, defence 4. Only the labels and floating texts are
			// refreshed.
			int a = gControl.pDValue;
			int s = gControl.pAValue;
			Instantiate(magicCloud, gControl.pDeff.transform);
			Instantiate(magicCloud, gControl.pAttack.transform);
			SoundsFX.Instance.Play("magic02");

			gControl.pDValue = s;
			gControl.pAValue = a;

			BattlefieldInfoManager.Instance.CreateSmallText("" + gControl.pAValue, gControl.pAttack.transform.position);
			BattlefieldInfoManager.Instance.CreateSmallText("" + gControl.pDValue, gControl.pDeff.transform.position);

			gControl.pDeff.GetComponentInChildren<Text>().text = gControl.pDValue + "";
			gControl.pAttack.GetComponentInChildren<Text>().text = gControl.pAValue + "";
		}

		//Ohen
		if (id == 27)
		{
			GameObject itemIcon = Instantiate(fireIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			// Magic fire discards the player's whole hand at once. Its icon leads to Bonus.
			cardManager.DiscardHand();
		}

		//Prepinac
		if (id == 28)
		{
			GameObject itemIcon = Instantiate(switchIcon, room.roomArrayV[buttNr].transform);
			itemIcon.GetComponentInChildren<Button>().onClick.AddListener(() => { Bonus(itemIcon, buttNr); });
			SoundsFX.Instance.Play("clocktic01");
			// The reflect effect goes on the minion when one exists and its effect is not already
			// active. It goes on a living boss only when there is no minion. A minion whose effect
			// is already on gets nothing new, and nothing falls back to the boss.
			if (gControl.minion && !gControl.reflectEffMinion.activeSelf)
			{
				gControl.reflectEffMinion.SetActive(true);
				gControl.reflectEffMinion.transform.position = (GameObject.FindGameObjectWithTag("minion").transform.position);
			}
			else if (!gControl.minion && !gControl.monsterDead)
			{
				gControl.reflectEffBoss.SetActive(true);
				gControl.reflectEffBoss.transform.position = (GameObject.FindGameObjectWithTag("boss").transform.position);
			}
		}
		//X-Karticka
		if (id == 29)
		{
			// The card is chosen by the current boss's id, 1 to 16. The code relies on bossID
			// being in that range for cardRight to be set before Instantiate below.
			GameObject cardRight = null;
			if (gControl.bossID == 1)
			{
				cardRight = gControl.cardManager.cardPoisonStab;
			}
			if (gControl.bossID == 2)
			{
				cardRight = gControl.cardManager.cardDeadArm;
			}
			if (gControl.bossID == 3)
			{
				cardRight = gControl.cardManager.cardParalyze;
			}
			if (gControl.bossID == 4)
			{
				cardRight = gControl.cardManager.cardSwap;
			}
			if (gControl.bossID == 5)
			{
				cardRight = gControl.cardManager.cardEvilBlood;
			}
			if (gControl.bossID == 6)
			{
				cardRight = gControl.cardManager.cardMercenaryPlus;
			}
			if (gControl.bossID == 7)
			{
				cardRight = gControl.cardManager.cardNightShadow;
			}
			if (gControl.bossID == 8)
			{
				cardRight = gControl.cardManager.cardCardShred;
			}
			if (gControl.bossID == 9)
			{
				cardRight = gControl.cardManager.cardMaxLifeUp;
			}
			if (gControl.bossID == 10)
			{
				cardRight = gControl.cardManager.cardMinionFatalKill;
			}
			if (gControl.bossID == 11)
			{
				cardRight = gControl.cardManager.cardWendigo;
			}
			if (gControl.bossID == 12)
			{
				cardRight = gControl.cardManager.cardBackup;
			}
			if (gControl.bossID == 13)
			{
				cardRight = gControl.cardManager.cardFairPlay;
			}
			if (gControl.bossID == 14)
			{
				cardRight = gControl.cardManager.cardHealingSpree;
			}
			if (gControl.bossID == 15)
			{
				cardRight = gControl.cardManager.cardBalance;
			}
			if (gControl.bossID == 16)
			{
				cardRight = gControl.cardManager.cardGodMode;
			}
			GameObject cardAdd = Instantiate(cardRight, gControl.cardManager.transform);
			// Only the deck copy is flagged with item = true. CardPreview builds its display card
			// from the prefab instead.
			cardAdd.GetComponent<Card_Script>().item = true;
			room.roomArrayV[buttNr].GetComponent<Tile_script>().drained = true;
			gControl.cardManager.AddCardToDeck(cardAdd);

			StartCoroutine(CardPreview(buttNr, xCardIcon, cardRight));

		}

		// Clearing itemsID keeps a second click on this tile from triggering the item again.
		// BombCheck then gets the tile index for every reveal, empty tiles included.
		room.roomArrayV[buttNr].GetComponent<Tile_script>().itemsID = 0;
		gControl.BombCheck(buttNr);
	}

	/// <summary>
	/// Counter.counter01 sets how many strikes the idol gives. Each click while it is above 0 uses
	/// one strike and rolls 1 to 6. A click at 0 only removes the idol. Example: counter01 of 2
	/// gives two rolls, and the third click deletes it.
	/// </summary>
	public void EvilIdol(GameObject item, int buttNr)
	{
		Instantiate(sfxManager.dust01, room.roomArrayV[buttNr].transform);
		if (item.GetComponent<Counter>().counter01 > 0)
		{
			item.GetComponent<Counter>().counter01 -= 1;
			item.GetComponent<Counter>().ChangeByCounter();
			SoundsFX.Instance.Play("sword01");
			Instantiate(sfxManager.dust01, room.roomArrayV[buttNr].transform);
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);
			// Values 1 to 3 cost one life, half the outcomes. 4 gives 1 to 10 coins, 5 gives one
			// gem and 6 gives one random coloured power. Each of the last three also counts one
			// gameLoot.
			int zisk = Random.Range(1, 7);
			if (zisk == 1 || zisk == 2 || zisk == 3)
			{
				gControl.ChangePlayerLife(-1, "trap");
				SoundsFX.Instance.Play("trap01");
				Instantiate(gControl.bleeding, room.roomArrayV[buttNr].transform);
			}
			if (zisk == 4)
			{
				SoundsFX.Instance.Play("coin01");
				int Coin = Random.Range(1, 11);
				int allCoins = PlayerPrefs.GetInt("coins", 0);
				allCoins += Coin;
				gControl.gameCoins += Coin;
				PlayerPrefs.SetInt("coins", allCoins);
				gControl.UpdateCoins();
				gControl.gameLoot += 1;
				StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));


			}
			else if (zisk == 5)
			{
				SoundsFX.Instance.Play("doorthump01");
				gControl.GemsCalc(1);
				gControl.gameLoot += 1;
				StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));


			}
			else if (zisk == 6)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("doorthump01");
				int rndNr = Random.Range(1, 5);
				if (rndNr == 1)
				{
					gControl.ChangeTPower("TP Red", 1);

					StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
				}
				else if (rndNr == 2)
				{
					gControl.ChangeTPower("TP Green", 1);

					StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
				}
				else if (rndNr == 3)
				{
					gControl.ChangeTPower("TP Blue", 1);

					StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
				}
				else
				{
					gControl.ChangeTPower("TP Yellow", 1);

					StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
				}
			}
		}
		else
		{
			DeleteItem(item);
			Instantiate(sfxManager.dust01, room.roomArrayV[buttNr].transform);
			SoundsFX.Instance.Play("wreckshuffle01");
		}
	}

	public void RHole(GameObject item, int buttNr)
	{
		// The icon stops taking clicks and raycasts before the roll, so a second click cannot
		// start another roll while effects play.
		item.GetComponent<Button>().interactable = false;
		item.GetComponent<Image>().raycastTarget = false;
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// Roll 1 to 8. 1 takes 1 from each positive power, through ChangeTPower with its effects,
		// unlike the silent loss on reveal. 2–3 gives 1 to 10 coins. 4 gives a gem. 5–6 gives one
		// random power. 7–8 gives nothing. Every branch deletes the item.
		int rndNr = Random.Range(1, 9);
		if (rndNr == 1)
		{
			SoundsFX.Instance.Play("minus01");
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);

			if (gControl.tPowerRed > 0)
			{
				gControl.ChangeTPower("TP Red", -1);
				Instantiate(gControl.bleeding, GameObject.Find("RedTPIco").transform);
				BattlefieldInfoManager.Instance.CreateSmallText("-1", GameObject.Find("RedTPIco").transform.position);

				StartCoroutine(sfxManager.TPdownEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			if (gControl.tPowerYellow > 0)
			{
				gControl.ChangeTPower("TP Yellow", -1);
				Instantiate(gControl.bleeding, GameObject.Find("YellowTPIco").transform);
				BattlefieldInfoManager.Instance.CreateSmallText("-1", GameObject.Find("YellowTPIco").transform.position);

				StartCoroutine(sfxManager.TPdownEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			if (gControl.tPowerBlue > 0)
			{
				gControl.ChangeTPower("TP Blue", -1);
				Instantiate(gControl.bleeding, GameObject.Find("BlueTPIco").transform);
				BattlefieldInfoManager.Instance.CreateSmallText("-1", GameObject.Find("BlueTPIco").transform.position);

				StartCoroutine(sfxManager.TPdownEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			if (gControl.tPowerGreen > 0)
			{
				gControl.ChangeTPower("TP Green", -1);
				Instantiate(gControl.bleeding, GameObject.Find("GreenTPIco").transform);
				BattlefieldInfoManager.Instance.CreateSmallText("-1", GameObject.Find("GreenTPIco").transform.position);

				StartCoroutine(sfxManager.TPdownEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}

			DeleteItem(item);
		}
		else if (rndNr == 3 || rndNr == 2)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 5 || rndNr == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	public void Minion(GameObject item, int buttNr)
	{
		item.GetComponent<Button>().interactable = false;
		item.GetComponent<Image>().raycastTarget = false;
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// Same 1-to-8 table as RHole, except that a 1 hires a minion and plays its health, attack
		// and defence effects on "Minion".
		int rndNr = Random.Range(1, 9);
		if (rndNr == 1)
		{
			DeleteItem(item);
			gControl.MinionControl("hire");
			SoundsFX.Instance.Play("monsterlaugh01");

			StartCoroutine(sfxManager.HADeffects("A", GameObject.Find("Minion"), 1, room.roomArrayV[buttNr].transform.position));
			StartCoroutine(sfxManager.HADeffects("H", GameObject.Find("Minion"), 1, room.roomArrayV[buttNr].transform.position));
			StartCoroutine(sfxManager.HADeffects("D", GameObject.Find("Minion"), 1, room.roomArrayV[buttNr].transform.position));
		}
		else if (rndNr == 2 || rndNr == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 5 || rndNr == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	public void Magnet(GameObject item, int buttNr)
	{
		item.GetComponent<Button>().interactable = false;
		item.GetComponent<Image>().raycastTarget = false;
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// Roll 1 to 8 on a second click. A 1 steals again, but only a flat 1 attack and 1 defence,
		// under the same limits as on reveal: attack above 1, defence above 0. 2–8 follow the
		// shared table.
		int rndNr = Random.Range(1, 9);
		if (rndNr == 1)
		{
			bool shieldTaken = false;
			bool swordTaken = false;
			if (gControl.pAValue > 1)
			{
				swordTaken = true;
				gControl.UpdatePlayerAttack(-1);
				gControl.UpdateBossAttack(1);
				SoundsFX.Instance.Play("shield01");
			}
			if (gControl.pDValue > 0)
			{
				shieldTaken = true;
				gControl.UpdatePlayerDeffense(-1);
				gControl.UpdateBossDeffense(1);
				SoundsFX.Instance.Play("shield01");
			}
			if (shieldTaken || swordTaken)
			{
				StartCoroutine(sfxManager.MagnetVisual(shieldTaken, swordTaken, "boss", item.transform.position));
			}
			else
			{
				// With nothing to steal, a magic sound plays and the magnet is still removed.
				SoundsFX.Instance.Play("magic01");
			}

			DeleteItem(item);
		}
		else if (rndNr == 2 || rndNr == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 5 || rndNr == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}

			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	public void Trap(GameObject item, int buttNr)
	{
		item.GetComponent<Button>().interactable = false;
		item.GetComponent<Image>().raycastTarget = false;
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		int rndNr = Random.Range(1, 9);
		if (rndNr == 1)
		{
			// On a 1 the trap snaps again. Its icon stays until the "trapped" animation finishes,
			// while the damage and camera shake happen at once.
			item.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "trapped", false).Complete += delegate { DeleteItem(item); };
			gControl.ChangePlayerLife(-1, "trap");
			SoundsFX.Instance.Play("trap01");
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);
		}
		else if (rndNr == 2 || rndNr == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndNr == 5 || rndNr == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));

			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));

			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));

			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));

			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	/// <summary>
	/// Roll 1 to 100 with three bands per hero type: defuse into a Bonus roll, blow up now, or tick
	/// the countdown down by 1. A heroType not listed here leaves the bomb as it is.
	/// </summary>
	public void Bomb(GameObject item, int buttNr)
	{
		// odecitani is set only on the "blow up now" and tick branches, and it gates the explosion
		// block below. The defuse branch also sets countdown to 0 but leaves odecitani false, so
		// it does not detonate.
		bool odecitani = false;
		int rndChance = Random.Range(1, 101);
		if (gControl.heroType == "barbar")
		{
			// barbar: 1–10 defuse, 11–50 explode, 51–100 tick (10/40/50 percent).
			if (rndChance > 0 && rndChance < 11)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				Bonus(item, buttNr);
			}
			else if (rndChance > 10 && rndChance < 51)
			{
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
			else if (rndChance > 50 && rndChance < 101)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown -= 1;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
		}
		else if (gControl.heroType == "sorcerer")
		{
			// sorcerer: 1–50 defuse, 51–60 explode, 61–100 tick (50/10/40 percent).
			if (rndChance > 0 && rndChance < 51)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				Bonus(item, buttNr);
			}
			else if (rndChance > 50 && rndChance < 61)
			{
				item.GetComponent<BombItem>().countdown = 0;
				// The bomb is set off at once, so its text shows the countdown of 0.
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;

			}
			else if (rndChance > 60 && rndChance < 101)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown -= 1;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
		}
		else if (gControl.heroType == "thief")
		{
			// thief: 1–25 defuse, 26–75 explode, 76–100 tick (25/50/25 percent).
			if (rndChance > 0 && rndChance < 26)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				Bonus(item, buttNr);
			}
			else if (rndChance > 25 && rndChance < 76)
			{
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
			else if (rndChance > 75 && rndChance < 101)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown -= 1;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
		}
		else if (gControl.heroType == "paladin")
		{
			// paladin: 1–30 defuse, 31–50 explode, 51–100 tick (30/20/50 percent).
			if (rndChance > 0 && rndChance < 31)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				Bonus(item, buttNr);
			}
			else if (rndChance > 30 && rndChance < 51)
			{
				item.GetComponent<BombItem>().countdown = 0;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
			else if (rndChance > 50 && rndChance < 101)
			{
				SoundsFX.Instance.Play("clocktic01");
				item.GetComponent<BombItem>().countdown -= 1;
				item.GetComponentInChildren<Text>().text = "" + item.GetComponent<BombItem>().countdown;
				odecitani = true;
			}
		}

		// A tick explodes only when it reaches 0. Example: countdown 1 ticks to 0 and explodes,
		// while countdown 3 ticks to 2 and waits for another click. After a defuse, Bonus's
		// Destroy is deferred to the end of the frame, so reading item here still works.
		if (item.GetComponent<BombItem>().countdown == 0 && odecitani)
		{
			// The blast wakes everything: minion sleep and boss attempts are cleared and their
			// counters hidden. Each of the minion and the living boss is reset to Paralyzed if
			// still paralyzed, or to Idle1 otherwise.
			gControl.minionSleepTime = 0;
			gControl.nrOfAtempts = 0;
			gControl.minionSleepCounter.SetActive(false);
			gControl.attemptCircle.SetActive(false);
			gControl.monsterSleep = false;
			if (gControl.minionParalyzed > 0 && gControl.minion)
			{
				GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Paralyzed", true);
			}
			else if (gControl.minionParalyzed < 1 && gControl.minion)
			{
				GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Idle1", true);
			}
			if (gControl.bossParalyzed > 0 && gControl.monsterDead == false)
			{
				GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Paralyzed", true);
			}
			else if (gControl.bossParalyzed < 1 && gControl.monsterDead == false)
			{
				GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Idle1", true);
			}

			odecitani = false;
			SoundsFX.Instance.Play("explosion01");
			Instantiate(gControl.detonation, item.transform.parent);
			gControl.GetComponent<CameraShake>().Shake(0.02f, 0.2f, 2f);
			// The bomb is destroyed directly, not through DeleteItem, so this path does not mark
			// the tile drained. The player loses one life, and a mercenary, if present, also loses
			// one.
			Destroy(item);
			gControl.ChangePlayerLife(-1, "bomb");
			if (gControl.mercenary)
			{
				gControl.ChangeMercenaryLife(-1, "bomb");
			}
		}
	}

	public void Key(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;

		// Picking up the boss icon takes the key. ChangeBossLife is called with 0 and "key" only
		// while the boss lives, and 3 to 7 coins are credited.
		gControl.KeyTaken();
		if (gControl.monsterDead == false)
		{
			gControl.ChangeBossLife(0, "key");
		}

		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		int Coin = Random.Range(3, 8);
		int allCoins = PlayerPrefs.GetInt("coins", 0);
		allCoins += Coin;
		gControl.gameCoins += Coin;
		PlayerPrefs.SetInt("coins", allCoins);
		gControl.UpdateCoins();

		StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

	}

	public void Purse(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		DeleteItem(item);
		SoundsFX.Instance.Play("coin01");
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// The purse gives 3 to 6 coins, stored in PlayerPrefs and added to gameCoins.
		int Coin = Random.Range(3, 7);
		int allCoins = PlayerPrefs.GetInt("coins", 0);
		allCoins += Coin;
		gControl.gameCoins += Coin;
		PlayerPrefs.SetInt("coins", allCoins);
		gControl.UpdateCoins();

		StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

	}

	public void Chest(GameObject chest, int buttNr)
	{
		gControl.gameLoot += 1;
		// The chest stops taking clicks at once, but is removed only when its "Open" animation
		// completes.
		chest.GetComponent<Button>().interactable = false;
		chest.GetComponent<Image>().raycastTarget = false;
		SoundsFX.Instance.Play("dooropen02");
		chest.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Open", false).Complete += delegate { DeleteItem(chest); };
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// 8 to 20 coins. CoinsUp stores the whole amount and animates at most three coins.
		int Coin = Random.Range(8, 21);
		StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

		StartCoroutine(CoinsUp(Coin, buttNr));
	}

	public void Shield(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		gControl.UpdatePlayerDeffense(1);
		// The tile is found by name for the effect's starting point, the same tile the item sat
		// on.
		StartCoroutine(sfxManager.HADeffects("D", gControl.pDeff, 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));
	}

	public void Sword(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		gControl.UpdatePlayerAttack(1);
		StartCoroutine(sfxManager.HADeffects("A", gControl.pAttack, 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));

	}

	public void HealthPotion(GameObject item, int buttNr)
	{
		// Nothing happens at 0 life. A living player uses the potion only if it can heal or cure
		// poison. Otherwise it stays on the tile and a fart sound plays.
		if (gControl.playerLifeAmount > 0)
		{
			if (gControl.playerLifeAmount < gControl.playerLifeAmountMax || gControl.pPoisoned > 0)
			{
				gControl.gameLoot += 1;
				DeleteItem(item);
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				StartCoroutine(sfxManager.HADeffects("H", GameObject.Find("Player Ico"), 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));

				if (gControl.playerLifeAmount < gControl.playerLifeAmountMax)
				{
					// One life is healed only below the maximum, and all poison is cleared
					// regardless of how many turns remain. Example: full life with 3 poison turns
					// clears the poison and heals nothing.
					gControl.ChangePlayerLife(1, "potion");
				}
				if (gControl.pPoisoned > 0)
				{
					SoundsFX.Instance.Play("heal01");
					gControl.pPoisoned = 0;
					gControl.poisonCounterText.text = "" + gControl.pPoisoned;
					gControl.poisonCounter.SetActive(false);
				}
			}
			else
			{
				SoundsFX.Instance.Play("fart01");
			}
		}
	}

	public void Poison(GameObject item, int buttNr)
	{

		DeleteItem(item);

		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// The item is already removed before the roll. A 1 poisons again for 2 to 4 more turns,
		// and the other values follow the shared coin, gem and power table.
		int rndChance = Random.Range(1, 9);
		if (rndChance == 1)
		{
			SoundsFX.Instance.Play("poison01");
			gControl.poisonCounter.SetActive(true);
			gControl.pPoisoned += Random.Range(2, 5);
			gControl.poisonCounterText.text = "" + gControl.pPoisoned;

			Instantiate(gControl.poisoning, room.roomArrayV[buttNr].transform);
		}
		else if (rndChance == 2 || rndChance == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 5 || rndChance == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	public void Web(GameObject item, int buttNr)
	{

		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// A 1 tangles the player again, adding 2 to 4 paralysis turns with the net effect on
		// "Player Guy". The other values follow the shared table.
		int rndChance = Random.Range(1, 9);
		if (rndChance == 1)
		{
			DeleteItem(item);
			GameObject webeffect = Instantiate(netEffect, GameObject.Find("Player Guy").transform);
			Destroy(webeffect, 3f);
			SoundsFX.Instance.Play("spider01");
			gControl.paralyzedCounter.SetActive(true);
			gControl.pParalyzed += Random.Range(2, 5);
			gControl.paralyzedCounterText.text = "" + gControl.pParalyzed;
		}
		else if (rndChance == 2 || rndChance == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();
			
			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 5 || rndChance == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("magic01");
		}
	}

	public void Cocon(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		SoundsFX.Instance.Play("spider01");
		// The cocoon gives 1 to 3 gems through GemsCalc.
		int refundGems = Random.Range(1, 4);
		gControl.GemsCalc(refundGems);

		StartCoroutine(sfxManager.CGupEffects("E", refundGems, room.roomArrayV[buttNr].transform.position));

	}

	/// <summary>
	/// The generic reward roll, used as the click handler of most items with no effect of their
	/// own. Bomb, Moonstone and Woodoo also call it.
	/// </summary>
	public void Bonus(GameObject item, int buttNr)
	{
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		int rndChance = Random.Range(1, 9);
		// One roll of 1 to 8; each branch removes the item once.
		if (rndChance == 1)
		{
			gControl.ChangePlayerLife(-1, "trap");
			GameObject trapEffect = Instantiate(trap01Effect, room.roomArrayV[buttNr].transform);
			// The trap effect is destroyed one second after its "trapped" animation completes. The
			// life loss and bleeding happen at once.
			trapEffect.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "trapped", false).Complete += delegate
			{
				Destroy(trapEffect,1f);
			};
			
			SoundsFX.Instance.Play("trap01");
			GameObject.Find("Game Controller").GetComponent<CameraShake>().Shake(0.015f, 0.15f, 0.1f);
			Instantiate(gControl.bleeding, room.roomArrayV[buttNr].transform);
			DeleteItem(item);
		}
		else if (rndChance == 2 || rndChance == 3)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("coin01");
			int Coin = Random.Range(1, 11);
			int allCoins = PlayerPrefs.GetInt("coins", 0);
			allCoins += Coin;
			gControl.gameCoins += Coin;
			PlayerPrefs.SetInt("coins", allCoins);
			gControl.UpdateCoins();

			StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 4)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			gControl.GemsCalc(1);

			StartCoroutine(sfxManager.CGupEffects("E", 1, room.roomArrayV[buttNr].transform.position));

			DeleteItem(item);
		}
		else if (rndChance == 5 || rndChance == 6)
		{
			gControl.gameLoot += 1;
			SoundsFX.Instance.Play("magic01");
			int rndNr2 = Random.Range(1, 5);
			if (rndNr2 == 1)
			{
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 2)
			{
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr2 == 3)
			{
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else
			{
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			DeleteItem(item);
		}
		else
		{
			DeleteItem(item);
			SoundsFX.Instance.Play("wreckshuffle01");
		}
	}

	/// <summary>
	/// Removes an item with no reward, only a puff and the "minus01" and "funnylaugh01" sounds.
	/// </summary>
	public void NoBonus(GameObject item, int buttNr)
	{
		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		SoundsFX.Instance.Play("minus01");
		SoundsFX.Instance.Play("funnylaugh01");
	}

	public void Steroids(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		DeleteItem(item);
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// Steroids give +1 defence and +1 attack. The item is removed whether or not the player is
		// still alive.
		gControl.UpdatePlayerDeffense(1);
		StartCoroutine(sfxManager.HADeffects("D", gControl.pDeff, 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));
		gControl.UpdatePlayerAttack(1);
		StartCoroutine(sfxManager.HADeffects("A", gControl.pAttack, 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));

		// A living player also gets a flat +3 paralysis turns. A red "+3" is placed within 0.3
		// units of "Player Ico", and a paralysed signal shows for 3 s. After that it heals and
		// cures like a health potion, or plays the fart sound when there is nothing to heal.
		if (gControl.playerLifeAmount > 0)
		{
			gControl.paralyzedCounter.SetActive(true);
			gControl.pParalyzed += 3;
			gControl.paralyzedCounterText.text = "" + gControl.pParalyzed;
			Vector3 sGetPos = GameObject.Find("Player Ico").transform.position;
			sGetPos.x = sGetPos.x + Random.Range(-0.3f, 0.3f);
			sGetPos.y = sGetPos.y + Random.Range(-0.3f, 0.3f);
			BattlefieldInfoManager.Instance.CreateRedText("+3", sGetPos);
			GameObject pSignal = Instantiate(sfxManager.paralyzedSignal, GameObject.Find("Player Ico").transform);
			Destroy(pSignal, 3f);
			if (gControl.playerLifeAmount < gControl.playerLifeAmountMax || gControl.pPoisoned > 0)
			{
				StartCoroutine(sfxManager.HADeffects("H", GameObject.Find("Player Ico"), 1, GameObject.Find(room.roomArrayV[buttNr].name).transform.position));
				if (gControl.playerLifeAmount < gControl.playerLifeAmountMax)
				{
					gControl.ChangePlayerLife(1, "steroids");
				}
				if (gControl.pPoisoned > 0)
				{
					SoundsFX.Instance.Play("heal01");
					gControl.pPoisoned = 0;
					gControl.poisonCounterText.text = "" + gControl.pPoisoned;
					gControl.poisonCounter.SetActive(false);
				}
			}
			else
			{
				SoundsFX.Instance.Play("fart01");
			}
		}
	}

	public void Moonstone(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
		// && binds tighter than ||, so this reads as (boss alive and in view) or minion present.
		// The boss gets 3 more attempts and sleeps. A minion gets 3 more sleep turns. Each applies
		// independently.
		if (gControl.monsterDead == false && gControl.monsterHidden == false || gControl.minion)
		{
			SoundsFX.Instance.Play("sleep01");
			if (gControl.monsterDead == false && gControl.monsterHidden == false)
			{
				gControl.nrOfAtempts += 3;
				StartCoroutine(sfxManager.OtherEffects("Z", gControl.attemptCircle, 1, room.roomArrayV[buttNr].transform.position));
				gControl.monsterSleep = true;
				GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Sleep", true);
				gControl.UpdateAttempts();
			}
			if (gControl.minion)
			{
				gControl.minionSleepTime += 3;
				gControl.minionSleepCounter.SetActive(true);
				StartCoroutine(sfxManager.OtherEffects("Z", gControl.minionSleepCounter, 1, room.roomArrayV[buttNr].transform.position));
				gControl.minionSleepCounterText.text = "" + gControl.minionSleepTime;
				GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Sleep", true);
			}
			DeleteItem(item);
		}
		else if (gControl.monsterDead == true)
		{
			// A dead boss with no minion turns the stone into a plain Bonus roll.
			Bonus(item, buttNr);
		}
		else
		{
			// With the boss hidden and no minion there is no target. The stone shakes and stays,
			// though gameLoot has already been counted.
			StartCoroutine(ItemShake(buttNr));
			SoundsFX.Instance.Play("incorrect01");
		}
	}

	public void Woodoo(GameObject item, int buttNr)
	{
		gControl.gameLoot += 1;
		// Read as (boss in view and alive) or minion present. The boss is hit for its own bAValue
		// and the minion for its minionAValue. Example: minionAValue 3 takes 3 from the minion's
		// life.
		if (gControl.monsterHidden == false && gControl.monsterDead == false || gControl.minion)
		{
			bool stabbed = false;
			if (gControl.bossLifeAmount > 0 && gControl.monsterHidden == false)
			{
				item.GetComponent<Button>().interactable = false;
				item.GetComponent<Image>().raycastTarget = false;
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				gControl.ChangeBossLife(-gControl.bAValue, "");
				stabbed = true;
			}
			if (gControl.minionLifeAmount > 0 && gControl.minion)
			{
				// The icon is disabled only once, whichever target is hit first.
				if (!stabbed)
				{
					item.GetComponent<Button>().interactable = false;
					item.GetComponent<Image>().raycastTarget = false;
				}
				gControl.ChangeMinionLife(-gControl.minionAValue, "");
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				stabbed = true;
			}
			// If neither hit lands, for example with a minion whose life is 0, the doll stays
			// clickable with nothing else done.
			if (stabbed)
			{
				SoundsFX.Instance.Play("roar01");
				// The doll is removed only after its "Doll Stab" animation completes.
				item.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Doll Stab", false).Complete += delegate
				{
					Instantiate(sfxManager.dust01, room.roomArrayV[buttNr].transform);
					DeleteItem(item);
				};
			}
		}
		else if (gControl.monsterDead == true && gControl.minion == false)
		{
			print("Muzu zbonusnit woodoo panenku!");
			Bonus(item, buttNr);
		}
		else
		{
			StartCoroutine(ItemShake(buttNr));
			SoundsFX.Instance.Play("incorrect01");
		}


	}

	public void Lotery(GameObject item, int buttNr)
	{
		int coins = PlayerPrefs.GetInt("coins");
		// A spin needs at least 10 stored coins and a spin left. Otherwise the lottery shakes and
		// plays an error sound, and nothing is paid.
		if (coins >= 10 && loteryRounds > 0)
		{
			// The fee is taken through CoinsCalc, while winnings below are written to PlayerPrefs
			// directly.
			gControl.CoinsCalc(-10);
			Instantiate(magicCloud, room.roomArrayV[buttNr].transform);			
			// The wheel plays Rotation1 once and then returns to a looping Idle1.
			item.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Rotation1", false).Complete += delegate { item.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Idle1", true); };			
			// Roll 1 to 10. 1–4 give one power each: red, green, blue, yellow. 5 gives +1 defence
			// and 6 gives +1 attack. 7 heals and cures. 8 pays 30 to 50 coins. 9–10 pay nothing.
			int rndNr = Random.Range(1, 11);
			if (rndNr == 1)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				gControl.ChangeTPower("TP Red", 1);

				StartCoroutine(sfxManager.TPupEffects("R", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 2)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				gControl.ChangeTPower("TP Green", 1);

				StartCoroutine(sfxManager.TPupEffects("G", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 3)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				gControl.ChangeTPower("TP Blue", 1);

				StartCoroutine(sfxManager.TPupEffects("B", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 4)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				gControl.ChangeTPower("TP Yellow", 1);

				StartCoroutine(sfxManager.TPupEffects("Y", 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 5)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				gControl.UpdatePlayerDeffense(1);
				StartCoroutine(sfxManager.HADeffects("D", gControl.pDeff, 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 6)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				gControl.UpdatePlayerAttack(1);
				StartCoroutine(sfxManager.HADeffects("A", gControl.pAttack, 1, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr == 7)
			{
				gControl.gameLoot += 1;
				// Like the potion, the heal only works below full life or while poisoned, but
				// gameLoot is counted even when it fails.
				if (gControl.playerLifeAmount < gControl.playerLifeAmountMax || gControl.pPoisoned > 0)
				{
					SoundsFX.Instance.Play("slotmachine01");
					Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
					StartCoroutine(sfxManager.HADeffects("H", gControl.playerChar, 1, room.roomArrayV[buttNr].transform.position));
					if (gControl.playerLifeAmount < gControl.playerLifeAmountMax)
					{
						gControl.ChangePlayerLife(1, "potion");
					}
					if (gControl.pPoisoned > 0)
					{
						SoundsFX.Instance.Play("heal01");
						gControl.pPoisoned = 0;
						gControl.poisonCounterText.text = "" + gControl.pPoisoned;
						gControl.poisonCounter.SetActive(false);
					}
				}
				else
				{
					SoundsFX.Instance.Play("fart01");
				}
			}
			else if (rndNr == 8)
			{
				gControl.gameLoot += 1;
				SoundsFX.Instance.Play("slotmachine01");
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				int Coin = Random.Range(30, 51);
				int allCoins = PlayerPrefs.GetInt("coins", 0);
				allCoins += Coin;
				gControl.gameCoins += Coin;
				PlayerPrefs.SetInt("coins", allCoins);
				gControl.UpdateCoins();

				StartCoroutine(sfxManager.CGupEffects("C", Coin, room.roomArrayV[buttNr].transform.position));
			}
			else if (rndNr >= 9)
			{
				SoundsFX.Instance.Play("fart01");
			}
			// The count drops on every paid spin, winning or not. Example: from 5, the fifth paid
			// spin removes the lottery and sets the count back to 5 for the next one.
			loteryRounds -= 1;
			if (loteryRounds <= 0)
			{
				DeleteItem(item);
				loteryRounds = 5;
				Instantiate(magicCloud, room.roomArrayV[buttNr].transform);
				SoundsFX.Instance.Play("wreckshuffle01");
			}
		}
		else
		{
			StartCoroutine(ItemShake(buttNr));
			SoundsFX.Instance.Play("incorrect01");
		}
	}


	//Popis predmetu

	public void ShowInfoAbout(string itemName)
	{
		// Every panel is switched off first, so only one can be shown at a time.
		potionHealthInfo.SetActive(false);
		shield01Info.SetActive(false);
		chestInfo.SetActive(false);
		trap01Info.SetActive(false);
		sword01Info.SetActive(false);
		poison01Info.SetActive(false);
		magnet01Info.SetActive(false);
		bomb01Info.SetActive(false);
		coconInfo.SetActive(false);
		webInfo.SetActive(false);
		purseInfo.SetActive(false);
		minionInfo.SetActive(false);
		steroidsInfo.SetActive(false);
		rainbowHoleInfo.SetActive(false);
		thiefInfo.SetActive(false);
		moonstoneInfo.SetActive(false);
		woodooInfo.SetActive(false);
		rootInfo.SetActive(false);
		loteryInfo.SetActive(false);
		bwireInfo.SetActive(false);
		whornInfo.SetActive(false);
		idolInfo.SetActive(false);
		mirrorInfo.SetActive(false);
		magicfireInfo.SetActive(false);
		reflectInfo.SetActive(false);
		keyInfo.SetActive(false);
		doorInfo.SetActive(false);
		// The container is shown even when no name matches, leaving it with no panel inside.
		itemInfo.SetActive(true);
		// The checks run in order and the first substring match wins, so a name containing two
		// fragments shows only the earlier panel. Substring tests still match when Instantiate
		// adds "(Clone)" to a name.
		if (itemName.Contains("Potion Health")) { potionHealthInfo.SetActive(true); }
		else if (itemName.Contains("Shield01")) { shield01Info.SetActive(true); }
		else if (itemName.Contains("Chest")) { chestInfo.SetActive(true); }
		else if (itemName.Contains("Trap01")) { trap01Info.SetActive(true); }
		else if (itemName.Contains("Sword01")) { sword01Info.SetActive(true); }
		else if (itemName.Contains("Poison01")) { poison01Info.SetActive(true); }
		else if (itemName.Contains("Magnet01")) { magnet01Info.SetActive(true); }
		else if (itemName.Contains("bomb")) { bomb01Info.SetActive(true); }
		else if (itemName.Contains("Cocon")) { coconInfo.SetActive(true); }
		else if (itemName.Contains("Web")) { webInfo.SetActive(true); }
		else if (itemName.Contains("Purse")) { purseInfo.SetActive(true); }
		else if (itemName.Contains("Nest 01")) { minionInfo.SetActive(true); }
		else if (itemName.Contains("Steroids")) { steroidsInfo.SetActive(true); }
		else if (itemName.Contains("Rainbow Hole")) { rainbowHoleInfo.SetActive(true); }
		else if (itemName.Contains("Thief")) { thiefInfo.SetActive(true); }
		else if (itemName.Contains("Moonstone")) { moonstoneInfo.SetActive(true); }
		else if (itemName.Contains("Woodoo Doll")) { woodooInfo.SetActive(true); }
		else if (itemName.Contains("Root of Lost")) { rootInfo.SetActive(true); }
		else if (itemName.Contains("Lotery")) { loteryInfo.SetActive(true); }
		else if (itemName.Contains("Barbed Wire")) { bwireInfo.SetActive(true); }
		else if (itemName.Contains("War Horn")) { whornInfo.SetActive(true); }
		else if (itemName.Contains("Evil Idol")) { idolInfo.SetActive(true); }
		else if (itemName.Contains("Magic Mirror")) { mirrorInfo.SetActive(true); }
		else if (itemName.Contains("Magic Fire")) { magicfireInfo.SetActive(true); }
		else if (itemName.Contains("Reflect Switch")) { reflectInfo.SetActive(true); }
		else if (itemName.Contains("BossIco")) { keyInfo.SetActive(true); }
		else if (itemName.Contains("Door Opened") || itemName.Contains("Door Closed")) { doorInfo.SetActive(true); }
	}	

	//Unici predmet

	public void DeleteItem(GameObject itemX)
	{
		// The parent must carry a Tile_script. Marking it drained happens before the deferred
		// Destroy.
		itemX.transform.parent.GetComponent<Tile_script>().drained = true;
		Destroy(itemX);
	}

	public void DeleteTilePower(int buttNr)
	{
		// Scans the tile's children and keeps the last one tagged "tilepower". The tile is marked
		// drained whether or not one is found.
		Transform tile = room.roomArrayV[buttNr].transform;
		GameObject tp = null;
		for (int i = 0; i < tile.childCount; i++)
		{
			if (tile.GetChild(i).gameObject.tag == "tilepower")
			{
				tp = tile.GetChild(i).gameObject;

			}
		}
		room.roomArrayV[buttNr].GetComponent<Tile_script>().drained = true;
		Destroy(tp);
	}

	public void DeleteTileGlow(int buttNr)
	{
		// Same scan as DeleteTilePower, but for the last child tagged "tileglow".
		Transform tile = room.roomArrayV[buttNr].transform;
		GameObject glow = null;
		for (int i = 0; i < tile.childCount; i++)
		{
			if (tile.GetChild(i).gameObject.tag == "tileglow")
			{
				glow = tile.GetChild(i).gameObject;

			}
		}
		room.roomArrayV[buttNr].GetComponent<Tile_script>().drained = true;
		Destroy(glow);
	}

	//Unici predmet i s efektem

	public void DeleteWithEffect(GameObject itemX)
	{
		// The cloud is parented to the item's tile, so it stays after the item is destroyed.
		Instantiate(magicCloud, itemX.transform.parent.transform);
		SoundsFX.Instance.Play("wreckshuffle01");
		itemX.transform.parent.GetComponent<Tile_script>().drained = true;
		Destroy(itemX);
	}

	//Animace penez ze donu

	public IEnumerator CoinsUp(int coins, int nr)
	{
		// All coins are stored before the animation starts, so the total is right even if the
		// coroutine is stopped part way.
		int allCoins = PlayerPrefs.GetInt("coins", 0);
		allCoins += coins;
		gControl.gameCoins += coins;
		PlayerPrefs.SetInt("coins", allCoins);
		gControl.UpdateCoins();
		SoundsFX.Instance.Play("chestopen01");
		// At most three coins are animated. Example: 15 coins credits 15 and shows 3 coins, spaced
		// 0 to 0.2 s apart.
		if (coins > 3)
		{
			coins = 3;
		}
		for (int i = 1; i <= coins; i += 1)
		{
			Instantiate(coin, GameObject.Find(room.roomArrayV[nr].name).transform);
			SoundsFX.Instance.Play("coin01");
			yield return new WaitForSeconds(Random.Range(0f, 0.2f));
		}
		yield return 0;
	}

	//Animace gemu ze donu

	public IEnumerator GemsUp(int gems, int nr)
	{
		// Stores the gems and adds them to gControl.gameTeeth. Then it shows "+n" and animates at
		// most three gems, each with a cloud at "GemsIco".
		int allGems = PlayerPrefs.GetInt("gems", 0);
		allGems += gems;
		gControl.gameTeeth += gems;
		PlayerPrefs.SetInt("gems", allGems);
		gControl.UpdateGems();
		SoundsFX.Instance.Play("magic01");

		BattlefieldInfoManager.Instance.CreateSmallText("+" + gems, GameObject.Find(room.roomArrayV[nr].name).transform.position);

		if (gems > 3)
		{
			gems = 3;
		}
		for (int i = 1; i <= gems; i += 1)
		{
			Instantiate(gem, GameObject.Find(room.roomArrayV[nr].name).transform);
			Instantiate(magicCloud, GameObject.Find("GemsIco").transform);
			yield return new WaitForSeconds(Random.Range(0f, 0.2f));
		}
		yield return 0;
	}

	//Item Preview

	public IEnumerator ItemPreview(GameObject button)
	{
		// Shows which item a tile hides without revealing it. The id maps to an icon the same way
		// as in CheckItems, and 0 or an unknown id falls back to chestIcon.
		int whichItemShow = button.GetComponent<Tile_script>().itemsID;
		GameObject whichSprite = chestIcon;

		if (whichItemShow == 1)
		{
			whichSprite = bossIcon;
		}
		else if (whichItemShow == 2)
		{
			whichSprite = doorIcon;
		}
		else if (whichItemShow == 3)
		{
			whichSprite = chestIcon;
		}
		else if (whichItemShow == 4)
		{
			whichSprite = trap01Icon;
		}
		else if (whichItemShow == 5)
		{
			whichSprite = shield01Icon;
		}
		else if (whichItemShow == 6)
		{
			whichSprite = sword01Icon;
		}
		else if (whichItemShow == 7)
		{
			whichSprite = potionH01Button;
		}
		else if (whichItemShow == 8)
		{
			whichSprite = poison01Icon;
		}
		else if (whichItemShow == 9)
		{
			whichSprite = magnet01Icon;
		}
		else if (whichItemShow == 10)
		{
			whichSprite = bomb01Icon;
		}
		else if (whichItemShow == 11)
		{
			whichSprite = coconIcon;
		}
		else if (whichItemShow == 12)
		{
			whichSprite = webIcon;
		}
		else if (whichItemShow == 13)
		{
			whichSprite = purseIcon;
		}
		else if (whichItemShow == 14)
		{
			whichSprite = cardIcon;
		}
		else if (whichItemShow == 15)
		{
			whichSprite = minion01Icon;
		}
		else if (whichItemShow == 16)
		{
			whichSprite = steroidsIcon;
		}
		else if (whichItemShow == 17)
		{
			whichSprite = holeIcon;
		}
		else if (whichItemShow == 18)
		{
			whichSprite = thiefIcon;
		}
		else if (whichItemShow == 19)
		{
			whichSprite = moonstoneIcon;
		}
		else if (whichItemShow == 20)
		{
			whichSprite = woodooIcon;
		}
		else if (whichItemShow == 21)
		{
			whichSprite = rootIcon;
		}
		else if (whichItemShow == 22)
		{
			whichSprite = loteryIcon;
		}
		else if (whichItemShow == 23)
		{
			whichSprite = wireIcon;
		}
		else if (whichItemShow == 24)
		{
			whichSprite = hornIcon;
		}
		else if (whichItemShow == 25)
		{
			whichSprite = idolIcon;
		}
		else if (whichItemShow == 26)
		{
			whichSprite = mirrorIcon;
		}
		else if (whichItemShow == 27)
		{
			whichSprite = fireIcon;
		}
		else if (whichItemShow == 28)
		{
			whichSprite = switchIcon;
		}
		else if (whichItemShow == 29)
		{
			whichSprite = xCardIcon;
		}

		SoundsFX.Instance.Play("collect01");
		// The copy is not clickable and is untagged, so searches for the "item" tag, as in
		// CheckItems and ItemShake, do not treat it as a real item. Placing it as the last sibling
		// draws it above the tile's other children.
		GameObject signal = Instantiate(whichSprite, button.transform);
		signal.GetComponent<Image>().raycastTarget = false;
		signal.GetComponent<Button>().interactable = false;
		signal.tag = "Untagged";
		signal.transform.SetAsLastSibling();
		GameObject detectedEffect = Instantiate(sfxManager.detected, button.transform);
		Destroy(detectedEffect, 3f);
		Instantiate(magicCloud, button.transform);
		SoundsFX.Instance.Play("goat01");
		yield return new WaitForSeconds(0.5f);
		// Five wiggles: each turns up to 7 degrees either way, then eases 10% per frame toward the
		// identity rotation for at least 0.2 s.
		Quaternion init = signal.transform.rotation;
		Quaternion original_rotation = Quaternion.identity;
		for (int i = 0; i < 5; i += 1)
		{
			signal.transform.Rotate(0, 0, Random.Range(-7f, 7f));
			float t = 0;
			do
			{
				signal.transform.rotation = Quaternion.Lerp(signal.transform.rotation, original_rotation, 0.1f);
				t += Time.deltaTime;
				yield return null;
			} while (t < 0.2f);
		}
		// The signal gets its rotation back before it is destroyed shortly after.
		signal.transform.rotation = init;
		// The icon stays for 1.7 s after the wiggle, then disappears in a cloud.
		yield return new WaitForSeconds(1.7f);
		Destroy(signal);
		Instantiate(magicCloud, button.transform);

		yield return 0;
	}

	public IEnumerator PowupPreview(int buttonNr, GameObject icon)
	{
		// Flies a copy of the icon to the stat it raised: defence for the shield, attack for the
		// sword, otherwise "Player Ico". It is tagged "preview".
		GameObject signal = Instantiate(icon, GameObject.Find(room.roomArrayV[buttonNr].name).transform);
		signal.tag = "preview";
		Quaternion signalOQ = transform.rotation;
		Quaternion signalRQ = signalOQ;
		signalRQ.z = Random.Range(-10, 10);
		Vector3 where = GameObject.Find("Player Ico").transform.position;
		if (icon == shield01Icon)
		{
			where = gControl.pDeff.transform.position;
		}
		else if (icon == sword01Icon)
		{
			where = gControl.pAttack.transform.position;
		}
		Vector3 signalSize = signal.transform.localScale;
		// All three components are overwritten, so center is the world point (0, 0, 10) whatever
		// where was.
		Vector3 center = where;
		center.x = 0f;
		center.y = 0f;
		center.z = 10f;
		BattlefieldInfoManager.Instance.CreateInfoText("+1", signal.transform.position);
		float t = 0;
		do
		{
			// Each frame checks that the signal still exists, in case it was destroyed elsewhere
			// during the animation.
			if (signal)
			{
				signal.transform.SetParent(GameObject.Find("Game UI").transform);
				signal.transform.position = Vector3.Lerp(signal.transform.position, center, 0.4f);
				// A Lerp factor of 1 returns the end value, so the scale jumps to double on the
				// first frame.
				signal.transform.localScale = Vector3.Lerp(signalSize, signalSize * 2f, 1);
				signal.transform.rotation = Quaternion.Lerp(signalOQ, signalRQ, 0.05f);
			}
			t += Time.deltaTime;
			yield return null;
		} while (t < 1f);
		yield return new WaitForSeconds(0.15f);
		t = 0;
		do
		{
			if (signal)
			{
				signal.transform.position = Vector3.Lerp(signal.transform.position, where, 0.1f);
				// A factor of 0.001 times deltaTime keeps the scale almost exactly at signalSize,
				// so the icon returns to its original size while flying to where.
				signal.transform.localScale = Vector3.Lerp(signalSize, signalSize * 0.35f, 0.001f * Time.deltaTime);
				signal.transform.rotation = Quaternion.Lerp(signal.transform.rotation, signalOQ, 0.05f);
			}
			t += Time.deltaTime;
			yield return null;
		} while (t < 1f);
		Destroy(signal);
		yield return 0;
	}



	public IEnumerator CardPreview(int buttonNr, GameObject icon, GameObject newCardShow)
	{
		// The icon is moved under "Game UI". After 0.5 s it flies to the origin and grows toward
		// 2.9 times its size.
		GameObject signal = Instantiate(icon, GameObject.Find(room.roomArrayV[buttonNr].name).transform);
		signal.transform.parent = GameObject.Find("Game UI").transform;
		Vector2 signalSize = signal.transform.localScale;
		yield return new WaitForSeconds(0.5f);
		Vector3 where = new Vector3(0, 0, 0);
		float t = 0;
		do
		{
			if (signal)
			{
				// t rises from 0 to 1 in about 0.5 s and is also the Lerp factor, so the motion
				// speeds up and arrives as t reaches 1.
				signal.transform.position = Vector2.Lerp(signal.transform.position, where, t);
				signal.transform.localScale = Vector2.Lerp(signal.transform.localScale, signalSize * 2.9f, t);
			}
			t += Time.deltaTime / 0.5f;
			yield return null;
		} while (t < 1f);
		Destroy(signal);
		SoundsFX.Instance.Play("card01");
		Destroy(Instantiate(dustCloud, GameObject.Find("Game UI").transform), 2f);
		// The card face is a display-only copy: it is tagged previewObject, its raycasts and
		// button are off, and it starts at 1.2 times its prefab scale.
		GameObject rightCard = Instantiate(newCardShow, GameObject.Find("Cards Manager").transform);
		rightCard.transform.position = new Vector3(0, 0, 0);
		rightCard.tag = "previewObject";
		rightCard.GetComponent<Image>().raycastTarget = false;
		rightCard.GetComponent<Button>().enabled = false;
		Vector2 rightCardScale = rightCard.transform.localScale;
		rightCard.transform.localScale = rightCard.transform.localScale * 1.2f;
		yield return new WaitForSeconds(0.75f);
		where = GameObject.Find("Cards Hideout").transform.position;
		t = 0;
		// After 0.75 s on screen, the card flies to "Cards Hideout" and shrinks back to its prefab
		// scale before it is destroyed.
		do
		{
			if (rightCard)
			{
				rightCard.transform.position = Vector2.Lerp(rightCard.transform.position, where, t);
				rightCard.transform.localScale = Vector2.Lerp(rightCard.transform.localScale, rightCardScale, t);
			}
			t += Time.deltaTime / 0.5f;
			yield return null;
		} while (t < 1f);
		Destroy(rightCard);
		SoundsFX.Instance.Play("shuffle01");


		yield return 0;
	}

	/// <summary>
	/// Does work only when winner is "boss". Sword and shield icons rise from the player's "Attack"
	/// and "Deffense" slots. They gather at points within 0.3 units of the magnet and grow toward
	/// double size, then fly to the boss's slots while the boss is in view. Finally they fade and
	/// are destroyed.
	/// </summary>
	public IEnumerator MagnetVisual(bool shield, bool sword, string winner, Vector3 magnetPosition)
	{
		Vector3 magnetSwordPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0f);
		Vector3 magnetShieldPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0f);

		Vector3 swordFrom = GameObject.Find("Attack").transform.position;
		Vector3 swordWhere = GameObject.Find("Attack Boss").transform.position;
		Vector3 shieldFrom = GameObject.Find("Deffense").transform.position;
		Vector3 shieldWhere = GameObject.Find("Deffense Boss").transform.position;
		GameObject signalShield = null;
		GameObject signalSword = null;

		Vector2 shieldSizeMore = new Vector2(0f, 0f);
		Vector2 swordSizeMore = new Vector2(0f, 0f);

		// Each icon exists only when its flag is set, and every later use checks the same flag
		// before touching it.
		if (winner == "boss")
		{
			if (sword)
			{
				signalSword = Instantiate(signalIcoSword, GameObject.Find("Game UI").transform);
				signalSword.tag = "preview";
				signalSword.transform.position = swordFrom;
				Vector2 swordSize = signalSword.transform.localScale;
				swordSizeMore = signalSword.transform.localScale * 2f;
			}
			if (shield)
			{
				signalShield = Instantiate(signalIcoShield, GameObject.Find("Game UI").transform);
				signalShield.tag = "preview";
				signalShield.transform.position = shieldFrom;
				Vector2 shieldSize = signalShield.transform.localScale;
				shieldSizeMore = signalShield.transform.localScale * 2f;				
			}
			SoundsFX.Instance.Play("shield01");
			gControl.GetComponent<CameraShake>().Shake(0.02f, 0.2f, 2f);
			yield return new WaitForSeconds(0.3f);
			float t = 0;
			while (t < 1f)
			{
				t += Time.deltaTime / 0.5f;
				if (sword)
				{
					// MoveTowards takes t as its largest step, so the steps grow as t rises, and
					// the icons reach the magnet within about 0.5 s.
					signalSword.transform.position = Vector2.MoveTowards(signalSword.transform.position, magnetSwordPosition, t);
					signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore, t);
				}
				if(shield)
				{
					signalShield.transform.position = Vector2.MoveTowards(signalShield.transform.position, magnetShieldPosition, t);
					signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore, t);
				}
				yield return null;
			}
			yield return new WaitForSeconds(0.3f);
			// A hidden boss gets no flight to its slots. The icons fade where they gathered.
			if (gControl.monsterHidden == false)
			{
				t = 0;
				while (t < 1f)
				{
					t += Time.deltaTime / 0.5f;
					if (sword)
					{
						signalSword.transform.position = Vector2.Lerp(signalSword.transform.position, swordWhere, t);
						signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore / 2f, t);
					}
					if(shield)
					{
						signalShield.transform.position = Vector2.Lerp(signalShield.transform.position, shieldWhere, t);
						signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore / 2f, t);
					}
					yield return null;
				}
			}
			t = 0;
			Color barvaShield = new Color(0, 0, 0);
			Color barvaSword = new Color(0, 0, 0);
			if(shield)
			{
				barvaShield = signalShield.GetComponent<Image>().color;
			}
			if(sword)
			{
				barvaSword = signalSword.GetComponent<Image>().color;
			}
			barvaShield.a = 1f;
			barvaSword.a = 1f;
			if(shield)
			{
				signalShield.GetComponent<Image>().color = barvaShield;
			}
			if(sword)
			{
				signalSword.GetComponent<Image>().color = barvaSword;
			}
			// Alpha drops by 0.01 per frame while t runs for about 0.5 s. At 60 frames per second
			// that ends near 0.7, and then the icons are destroyed.
			do
			{
				if(sword)
				{
					barvaSword.a -= 0.01f;
					signalSword.GetComponent<Image>().color = barvaSword;
				}
				if(shield)
				{
					barvaShield.a -= 0.01f;
					signalShield.GetComponent<Image>().color = barvaShield;
				}
				t += Time.deltaTime / 0.5f;
				yield return null;
			} while (t < 1f);
			if(shield)
			{
				Destroy(signalShield);
			}
			if(sword)
			{
				Destroy(signalSword);
			}

		}
		yield return 0;
	}
	

	public IEnumerator ItemShake(int buttNr)
	{
		// The tile must have a child tagged "item". The last such child is shaken, and if there is
		// none, item stays null and reading its rotation throws.
		Transform tile = room.roomArrayV[buttNr].transform;
		GameObject item = null;
		for (int i = 0; i < tile.childCount; i++)
		{
			if (tile.GetChild(i).gameObject.tag == "item")
			{
				item = tile.GetChild(i).gameObject;

			}
		}

		Quaternion init = item.transform.rotation;
		Quaternion original_rotation = Quaternion.identity;
		// Five wiggles of up to 7 degrees each way, each easing back toward the identity rotation
		// for at least 0.2 s.
		for (int i = 0; i < 5; i += 1)
		{			
			item.transform.Rotate(0, 0, Random.Range(-7f, 7f));
			float t = 0;
			do
			{
				if(item)
				{
					item.transform.rotation = Quaternion.Lerp(item.transform.rotation, original_rotation, 0.1f);
				}
				t += Time.deltaTime;
				yield return null;
				
			} while (t < 0.2f);
		}
		// The starting rotation is restored only if the item was not destroyed during the shake.
		if (item) item.transform.rotation = init;
		yield return 0;
	}

	
}
