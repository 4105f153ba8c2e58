using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

/// <summary>
/// The run's state and rules (on "Game Controller", beside CameraShake and Tilepowers_manager):
/// hero, boss, minion and mercenary stats, statuses, the attack exchange, rooms and doors, card
/// prices, coins, gems, tile powers, the run counters and the save of a run in progress.
/// </summary>
public class Game_Controller : MonoBehaviour {

	// Other managers of the Game scene (found by name in Start)
	public Cards_Manager cardManager;
	public Items_Manager itemsManager;
	public SFX_Manager sfxManager;
	public Boss_Skill_Script bossSkill;
	public SystemTools systemTools;
	public Tilepowers_manager tilesManager;
	public GameObject rooms;
	public GameObject blockingCanvas;

	// Hero
	public string heroType;
	public string heroLevelString;
	public int playerLifeAmount;
	public int playerLifeAmountMax;
	public int pAValue;
	public int pDValue;
	public int pPoisoned;
	public int pParalyzed;
	public int reflectLevel;
	public int hSpreeLevel;
	public GameObject playerIco;
	public GameObject playerChar;
	public GameObject pAttack;
	public GameObject pDeff;
	public GameObject healingSpree;
	public GameObject reflectEffHero;
	public GameObject poisonCounter;
	public Text poisonCounterText;
	public GameObject paralyzedCounter;
	public Text paralyzedCounterText;

	// Boss
	public int bossID;
	public int bossLifeAmount;
	public int bossLifeAmountMax;
	public int bAValue;
	public int bDValue;
	public int bossPoisoned;
	public int bossParalyzed;
	public int nrOfAtempts; // turns the boss still sleeps
	public bool monsterHidden;
	public bool monsterDead;
	public bool monsterSleep;
	public bool monsterAhead;
	public GameObject monsterIco;
	public GameObject bAttack;
	public GameObject bDeff;
	public GameObject attemptCircle;
	public GameObject bossPoisonCounter;
	public Text bossPoisonCounterText;
	public GameObject bossParalyzedCounter;
	public Text bossParalyzedCounterText;
	public GameObject reflectEffBoss;

	// Minion
	public bool minion;
	public int minionLifeAmount;
	public int minionLifeMax;
	public int minionAValue;
	public int minionAValueMax;
	public int minionDValue;
	public int minionDValueMax;
	public int minionSleepTime;
	public int minionParalyzed;
	public int minionPoisoned;
	public GameObject minionPrfb; // the live minion
	public GameObject minionAttack;
	public GameObject minionDeff;
	public GameObject minionLife;
	public GameObject minionSleepCounter;
	public Text minionSleepCounterText;
	public GameObject minionParalyzedCounter;
	public Text minionParalyzedCounterText;
	public GameObject minionPoisonCounter;
	public Text minionPoisonCounterText;
	public GameObject reflectEffMinion;

	// Mercenary
	public bool mercenary;
	public int merLifeAmount;
	public int merAValue;
	public int merDValue;
	public GameObject mercenaryPrefab; // what MercenaryControl spawns under "Mercenary"
	public GameObject mercenaryPrfb; // the live mercenary
	public GameObject merAttack;
	public GameObject merDeff;
	public GameObject merLife;

	// Room and run
	public int roomsCounter;
	public int tpInRoom;
	public int tPowerRed;
	public int tPowerGreen;
	public int tPowerBlue;
	public int tPowerYellow;
	public bool key;
	public bool doorsDiscovered;
	public bool buildShrine;
	public bool pause;
	public bool canUnpause;
	public string usedTunnels;
	public string attackBStatus;
	public GameObject attackButton;
	public GameObject attackButtonAnimation;
	public GameObject exitToMainMenuButton;
	public GameObject tilePower; // what NewRoom puts on a tile as its tile power

	// Effect prefabs
	public GameObject magicEffect;
	public GameObject bleeding;
	public GameObject poisoning;
	public GameObject detonation;
	public GameObject shieldBlock;
	public GameObject swordCrack;
	public GameObject dDoorClosed;
	public GameObject dDoorOpened;

	// Run counters; each OR is the old record a counter beat at the end (0 = no new record).
	// gameLives and gameDamage run as negative totals, as Statistics_Outro expects.
	public int gameCoins;
	public int gameCoinsOR;
	public int gameTeeth;
	public int gameTeethOR;
	public int gameLoot;
	public int gameLootOR;
	public int gameKills;
	public int gameKillsOR;
	public int gameRooms;
	public int gameRoomsOR;
	public int gameTiles;
	public int gameTilesOR;
	public int gameDamage;
	public int gameDamageOR;
	public int gameLives;
	public int gameLivesOR;

	const int finalRoom = 49;

	bool roomRunning; // between NewRoom and EnterDoor
	bool heroDead;
	bool exchangeRunning; // an attack exchange is under way
	bool heroStrikePending; // the hero's strike waits for the end of its attack animation
	float exchangeStart;
	int minionHired; // the frame the minion came in: it starts, and can act, from the next one
	int merLifeMax;
	Vector3 bossHome;
	GameObject lifeText, bossLifeText, coinsText, gemsText;
	GameObject[] tpTexts;

	void Start () {
		cardManager = GameObject.Find("Cards Manager").GetComponent<Cards_Manager>();
		itemsManager = GameObject.Find("Items Manager").GetComponent<Items_Manager>();
		sfxManager = GameObject.Find("SFX Manager").GetComponent<SFX_Manager>();
		bossSkill = GameObject.Find("Boss Skill").GetComponent<Boss_Skill_Script>();
		bossSkill.gControl = this;
		bossSkill.sfxManager = sfxManager;
		rooms = GameObject.Find("Rooms");
		bossHome = GameObject.Find("Boss").transform.position;

		lifeText = GameObject.Find("Life");
		bossLifeText = GameObject.Find("BossLife");
		coinsText = GameObject.Find("Coins Text");
		gemsText = GameObject.Find("Gems Text");
		tpTexts = new GameObject[] { GameObject.Find("RedTPIco"), GameObject.Find("GreenTPIco"), GameObject.Find("BlueTPIco"), GameObject.Find("YellowTPIco") };

		// The attack button starts an exchange.
		attackButton.GetComponent<Button>().onClick.AddListener(Attack);

		if (PlayerPrefs.GetInt("saveContinue") > 0) ContinueRun();
		else NewRun();

		BossAttribsDefinition();
		UpdateAll();
		rooms.GetComponent<Rooms>().StartMap();
		// CManagerStart builds the deck and then calls NewRoom.
		cardManager.CManagerStart();
	}

	// The attack button shows while an enemy stands in the fight; its flag drops once per room.
	void Update () {
		bool fight = roomRunning && !heroDead && InFight();
		if (attackButton.activeSelf != fight) {
			attackButton.SetActive(fight);
			if (fight && attackBStatus == "hidden") {
				attackBStatus = "active";
				SkeletonAnimation flag = attackButtonAnimation.GetComponent<SkeletonAnimation>();
				flag.state.SetAnimation(0, "flag down", false).Complete += delegate {
					flag.state.AddAnimation(0, "flag idle", true, 0f);
				};
			}
		}
	}

	// A new run: stats from the hero's level string (life, attack, defence, coins x10, skill, then red, green, blue, yellow tile powers).
	void NewRun () {
		heroType = PlayerPrefs.GetString("hero");
		if (heroType != "barbar" && heroType != "thief" && heroType != "sorcerer" && heroType != "paladin") heroType = "barbar";
		heroLevelString = PlayerPrefs.GetString(LevelsKey(heroType));
		roomsCounter = 1;
		usedTunnels = "00000";
		playerLifeAmountMax = Digit(0);
		playerLifeAmount = playerLifeAmountMax;
		pAValue = Digit(1);
		pDValue = Digit(2);
		PlayerPrefs.SetInt("coins", Digit(3) * 10);
		tPowerRed = Digit(5);
		tPowerGreen = Digit(6);
		tPowerBlue = Digit(7);
		tPowerYellow = Digit(8);
	}

	// A Continue: the run resumes at the saved room with what SaveRun kept.
	void ContinueRun () {
		heroType = PlayerPrefs.GetString("HeroType");
		heroLevelString = PlayerPrefs.GetString(LevelsKey(heroType));
		roomsCounter = PlayerPrefs.GetInt("saveContinue");
		usedTunnels = PlayerPrefs.GetString("usedTunnels");
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("saveCoins"));
		tPowerRed = PlayerPrefs.GetInt("saveRed");
		tPowerGreen = PlayerPrefs.GetInt("saveGreen");
		tPowerBlue = PlayerPrefs.GetInt("saveBlue");
		tPowerYellow = PlayerPrefs.GetInt("saveYellow");
		playerLifeAmount = PlayerPrefs.GetInt("saveHeroLife");
		playerLifeAmountMax = PlayerPrefs.GetInt("saveHeroMaxLife");
		pAValue = PlayerPrefs.GetInt("saveHeroAttack");
		pDValue = PlayerPrefs.GetInt("saveHeroDeffense");
		pPoisoned = PlayerPrefs.GetInt("saveHeroPosion");
		pParalyzed = PlayerPrefs.GetInt("saveHeroParalyse");
		reflectLevel = PlayerPrefs.GetInt("saveHeroReflection");
		reflectEffHero.SetActive(reflectLevel > 0);
		if (PlayerPrefs.GetInt("saveHeroHealing") > 0) {
			hSpreeLevel = PlayerPrefs.GetInt("saveHeroHealing") - 1;
			healingSpree.SetActive(true);
		}
		gameCoins = PlayerPrefs.GetInt("savecoinsRecord");
		gameTeeth = PlayerPrefs.GetInt("saveteethRecord");
		gameTiles = PlayerPrefs.GetInt("savetilesRecord");
		gameKills = PlayerPrefs.GetInt("savekillsRecord");
		gameRooms = PlayerPrefs.GetInt("saveroomsRecord");
		gameLoot = PlayerPrefs.GetInt("savelootRecord");
		gameLives = PlayerPrefs.GetInt("savelostlifesRecord");
		gameDamage = PlayerPrefs.GetInt("savedamageRecord");
		if (PlayerPrefs.GetInt("saveMercsLife") > 0) {
			SpawnMercenary();
			merLifeAmount = PlayerPrefs.GetInt("saveMercsLife");
			merLifeMax = PlayerPrefs.GetInt("saveMercsMaxLife");
			merAValue = PlayerPrefs.GetInt("saveMercsAttack");
			merDValue = PlayerPrefs.GetInt("saveMercsDeffense");
		}
	}

	// The run in progress, kept at each door so a Continue resumes at the start of the next room.
	void SaveRun () {
		PlayerPrefs.SetInt("saveContinue", roomsCounter);
		PlayerPrefs.SetInt("gemsSave", PlayerPrefs.GetInt("gems"));
		PlayerPrefs.SetString("cardsCollSave", PlayerPrefs.GetString("cardsColl1"));
		PlayerPrefs.SetString("HeroType", heroType);
		PlayerPrefs.SetString("usedTunnels", usedTunnels);
		PlayerPrefs.SetInt("saveCoins", PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("saveRed", tPowerRed);
		PlayerPrefs.SetInt("saveGreen", tPowerGreen);
		PlayerPrefs.SetInt("saveBlue", tPowerBlue);
		PlayerPrefs.SetInt("saveYellow", tPowerYellow);
		PlayerPrefs.SetInt("saveHeroLife", playerLifeAmount);
		PlayerPrefs.SetInt("saveHeroMaxLife", playerLifeAmountMax);
		PlayerPrefs.SetInt("saveHeroAttack", pAValue);
		PlayerPrefs.SetInt("saveHeroDeffense", pDValue);
		PlayerPrefs.SetInt("saveHeroPosion", pPoisoned);
		PlayerPrefs.SetInt("saveHeroParalyse", pParalyzed);
		PlayerPrefs.SetInt("saveHeroReflection", reflectLevel);
		PlayerPrefs.SetInt("saveHeroHealing", healingSpree.activeSelf ? hSpreeLevel + 1 : 0);
		PlayerPrefs.SetInt("saveMercsLife", mercenary ? merLifeAmount : 0);
		PlayerPrefs.SetInt("saveMercsMaxLife", mercenary ? merLifeMax : 0);
		PlayerPrefs.SetInt("saveMercsAttack", mercenary ? merAValue : 0);
		PlayerPrefs.SetInt("saveMercsDeffense", mercenary ? merDValue : 0);
		PlayerPrefs.SetInt("saveBossLife", bossLifeAmount);
		PlayerPrefs.SetInt("saveBossAttack", bAValue);
		PlayerPrefs.SetInt("saveBossDeffense", bDValue);
		PlayerPrefs.SetInt("savecoinsRecord", gameCoins);
		PlayerPrefs.SetInt("saveteethRecord", gameTeeth);
		PlayerPrefs.SetInt("savetilesRecord", gameTiles);
		PlayerPrefs.SetInt("savekillsRecord", gameKills);
		PlayerPrefs.SetInt("saveroomsRecord", gameRooms);
		PlayerPrefs.SetInt("savelootRecord", gameLoot);
		PlayerPrefs.SetInt("savelostlifesRecord", gameLives);
		PlayerPrefs.SetInt("savedamageRecord", gameDamage);
	}

	// The paladin's level string is kept under "paladynLevels".
	static string LevelsKey (string hero) {
		return (hero == "paladin" ? "paladyn" : hero) + "Levels";
	}

	int Digit (int index) {
		return (heroLevelString != null && heroLevelString.Length > index) ? heroLevelString[index] - '0' : 0;
	}

	// ---------------------------------------------------------------- rooms

	// Three rooms per boss: bossID = (room-1)/3+1, capped at 16 (so rooms 46-49 meet boss 16); life bossID+2, attack 1+bossID/3, defence bossID/3.
	public void BossAttribsDefinition () {
		bossID = System.Math.Min((roomsCounter - 1) / 3 + 1, 16);
		bossLifeAmountMax = bossID + 2;
		bossLifeAmount = bossLifeAmountMax;
		bAValue = 1 + bossID / 3;
		bDValue = bossID / 3;
		UpdateBossTexts();
	}

	// Builds the room for roomsCounter (also the map's tap that leaves the map): one key/boss tile, one door, other tiles half empty, half a random item 3..29, and a tile power of a random colour on every other tile.
	public void NewRoom () {
		if (roomRunning || heroDead) return;
		roomRunning = true;

		Rooms map = rooms.GetComponent<Rooms>();
		if (map.mapBackground.activeSelf) {
			map.mapBackground.GetComponent<Button>().interactable = false;
			map.mapBackground.SetActive(false);
			map.roomsIcons.transform.position = map.hidePosition.transform.position;
		}

		// The boss of this room, hidden until its tile is revealed.
		BossAttribsDefinition();
		monsterHidden = true;
		monsterDead = false;
		monsterSleep = false;
		monsterAhead = false;
		nrOfAtempts = 0;
		bossPoisoned = 0;
		bossParalyzed = 0;
		key = false;
		doorsDiscovered = false;
		attackBStatus = "hidden";
		reflectEffBoss.SetActive(false);
		GameObject boss = GameObject.Find("Boss");
		boss.transform.position = bossHome;
		boss.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Idle1", true);
		RemoveMinion();

		FillTiles();

		// A base room builds its shrine: the hero is healed to full.
		if (buildShrine) {
			buildShrine = false;
			ChangePlayerLife(playerLifeAmountMax - playerLifeAmount, "hospital");
		}

		UpdateAll();
		cardManager.ShuffleDeck();
		cardManager.ShowCards();
		bossSkill.canBossSkill = true;
		bossSkill.DeactivateSkill();
		bossSkill.ActivateSkill(bossID);
	}

	void FillTiles () {
		GameObject[] tiles = GameObject.Find("Room").GetComponent<Dungeon_Room>().roomArrayV;
		List<int> places = new List<int>();
		for (int i = 0; i < tiles.Length; i++) {
			places.Add(i);
			Tile_script tile = tiles[i].GetComponent<Tile_script>();
			// What the last room left on the tile goes.
			for (int c = tiles[i].transform.childCount - 1; c >= 0; c--) {
				GameObject child = tiles[i].transform.GetChild(c).gameObject;
				if (child.tag == "item" || child.tag == "tilepower" || child.tag == "tileglow" || child.tag == "roomdoor") Destroy(child);
			}
			Button button = tiles[i].GetComponent<Button>();
			if (!button.interactable) {
				button.interactable = true;
				tile.tilenow.GetComponent<SpriteRenderer>().color = tile.initTileSpriteColor;
				tile.tilenow.GetComponent<Image>().color = tile.initTileImageColor;
			}
			tile.itemsID = Random.Range(0, 2) == 0 ? 0 : Random.Range(3, 30);
			tile.drained = false;
		}
		// The key and the door go on two different random tiles.
		int keyAt = places[Random.Range(0, places.Count)];
		places.Remove(keyAt);
		tiles[keyAt].GetComponent<Tile_script>().itemsID = 1;
		if (places.Count > 0) tiles[places[Random.Range(0, places.Count)]].GetComponent<Tile_script>().itemsID = 2;

		tpInRoom = 0;
		for (int i = 0; i < tiles.Length; i++) {
			Tile_script tile = tiles[i].GetComponent<Tile_script>();
			tile.keepItID = tile.itemsID;
			if (Random.Range(0, 2) == 0) {
				GameObject tp = Instantiate(tilePower, tiles[i].transform);
				tp.name = Tilepowers_manager.colours[Random.Range(0, Tilepowers_manager.colours.Length)];
				tp.tag = "tilepower";
				tp.SetActive(true);
				tpInRoom++;
			}
		}
	}

	// The key is held; the door opens once the boss is dead too.
	public void KeyTaken () {
		key = true;
		OpenDoorIfReady();
	}

	// A closed door already on the board is swapped for an opened one when the key is held and the boss is dead.
	void OpenDoorIfReady () {
		if (!key || !monsterDead || !doorsDiscovered) return;
		GameObject door = GameObject.FindGameObjectWithTag("roomdoor");
		if (door == null || !door.name.StartsWith(dDoorClosed.name)) return;
		Transform tile = door.transform.parent;
		Destroy(door);
		SoundsFX.Instance.Play("dooropen01");
		Instantiate(dDoorOpened, tile);
	}

	// The room is left (door or death): no hand, hero skill, boss skill or attack button.
	void LeaveRoom () {
		roomRunning = false;
		attackButton.SetActive(false);
		cardManager.HideCards();
		GameObject.Find("Heroes Skill Manager").GetComponent<heroes_skill_manager>().HideSkill();
		bossSkill.DeactivateSkill();
	}

	// Through the door: the run is saved and the map shows the next room (NewRoom follows the map's tap); the final room's door starts the outro.
	public void EnterDoor () {
		if (!roomRunning || heroDead) return;
		LeaveRoom();
		RemoveMinion();

		if (roomsCounter >= finalRoom) {
			PlayerPrefs.SetInt("saveContinue", 0);
			FindObjectOfType<Outro_Manager>().StartOutro();
			return;
		}

		roomsCounter++;
		gameRooms++;
		BossAttribsDefinition();
		SaveRun();
		Rooms map = rooms.GetComponent<Rooms>();
		map.StartCoroutine(map.WaitBeforeLights());
	}

	// The pause button: the pause map unfolds; UnpauseGame closes it once it may.
	public void PauseGame () {
		if (pause || !roomRunning) return;
		pause = true;
		canUnpause = false;
		rooms.GetComponent<Rooms>().PauseMap();
	}

	// A tap on the pause map (or on the bases map after a base is stamped) closes it.
	public void UnpauseGame () {
		Rooms map = rooms.GetComponent<Rooms>();
		if (!canUnpause && !map.mapBases.activeSelf) return;
		map.mapPause.SetActive(false);
		map.mapBases.SetActive(false);
		map.roomsIcons.transform.position = map.hidePosition.transform.position;
		pause = false;
		canUnpause = false;
	}

	// ---------------------------------------------------------------- the attack exchange

	// The attack button: one exchange, which is one turn: the mercenary strikes first (SidekickAnimScript), then the hero (HeroAnimScript calls HeroAttack), then the enemy answers and every status ticks.
	public void Attack () {
		// An exchange whose animation was cut off (say by a card's Spell) is given up after 3 s.
		if (exchangeRunning && Time.time - exchangeStart < 3f) return;
		if (heroDead || pause || !InFight()) return;
		exchangeRunning = true;
		exchangeStart = Time.time;
		heroStrikePending = true;
		blockingCanvas.GetComponent<Blocking_Canvas_Script>().Block();
		bossSkill.CheckSkill("attacktap");
		if (heroDead) { EndExchange(); return; }

		if (mercenary && mercenaryPrfb != null && mercenaryPrfb.GetComponent<SidekickAnimScript>() != null) {
			mercenaryPrfb.GetComponent<SidekickAnimScript>().AttackFirst(monsterSleep);
		} else {
			GameObject.FindGameObjectWithTag("hero").GetComponent<HeroAnimScript>().AttackFirst(monsterSleep);
		}
	}

	// The hero's strike, at the end of its attack animation; a paralysed hero does not strike. Then the enemy answers and the turn ends. A call with no exchange running is a tap on the attack button.
	public void HeroAttack () {
		if (!exchangeRunning) { Attack(); return; }
		if (!heroStrikePending) return;
		heroStrikePending = false;

		if (!heroDead && pParalyzed == 0) StrikeEnemy(pAValue, true);
		if (!heroDead) EnemyAnswer();
		if (!heroDead) EndOfTurn();
		EndExchange();
	}

	// The mercenary's strike, on its Attack animation's Complete: the same rule as the hero's.
	public void MercenaryAttack () {
		if (mercenary && !heroDead) StrikeEnemy(merAValue, false);
	}

	void EndExchange () {
		exchangeRunning = false;
		heroStrikePending = false;
		blockingCanvas.GetComponent<Blocking_Canvas_Script>().Unblock();
	}

	bool InFight () {
		return minion || (!monsterHidden && !monsterDead);
	}

	// Defence is a shield: it takes the blow point for point and is used up; what it cannot take comes off life.
	static int Absorb (ref int deffense, int attack) {
		int taken = System.Math.Min(System.Math.Max(deffense, 0), attack);
		deffense -= taken;
		return attack - taken;
	}

	// A strike at the enemy in front: the minion, else the visible living boss. An enemy whose reflect is on turns this one strike back on the striker.
	void StrikeEnemy (int attack, bool byHero) {
		if (attack <= 0) return;
		if (minion) {
			if (reflectEffMinion.activeSelf) {
				reflectEffMinion.SetActive(false);
				StrikeBack(attack, byHero);
				return;
			}
			int damage = Absorb(ref minionDValue, attack);
			UpdateMinionDeffense(0);
			if (damage > 0) ChangeMinionLife(-damage, "attack");
		}
		else if (!monsterHidden && !monsterDead) {
			if (reflectEffBoss.activeSelf) {
				reflectEffBoss.SetActive(false);
				StrikeBack(attack, byHero);
				return;
			}
			int damage = Absorb(ref bDValue, attack);
			UpdateBossDeffense(0);
			if (byHero) bossSkill.CheckSkill("heroattack");
			if (damage > 0 && !monsterDead) ChangeBossLife(-damage, "attack");
		}
	}

	void StrikeBack (int attack, bool toHero) {
		SoundsFX.Instance.Play("shield01");
		if (toHero) HitHero(attack, false, false);
		else HitMercenary(attack, false);
	}

	// The enemy in front strikes back once unless asleep, paralysed, dead or a minion hired in this same frame (it has not started): at the mercenary while one is hired, else at the hero.
	void EnemyAnswer () {
		int attack;
		bool byBoss = false;
		if (minion) {
			if (minionSleepTime > 0 || minionParalyzed > 0 || minionHired == Time.frameCount) return;
			attack = minionAValue;
			if (minionPrfb != null) minionPrfb.GetComponent<MinionAnimScript>().StartBossAnim("Attack");
		}
		else if (!monsterHidden && !monsterDead) {
			if (monsterSleep || bossParalyzed > 0) return;
			attack = bAValue;
			byBoss = true;
			GameObject.FindGameObjectWithTag("boss").GetComponent<BossAnimScript>().StartBossAnim("Attack");
		}
		else return;

		if (mercenary) HitMercenary(attack, byBoss);
		else HitHero(attack, byBoss, true);
	}

	// An enemy's strike at the hero: while reflection lasts it goes back to the enemy (one reflection level per strike), else the hero's defence takes it first.
	void HitHero (int attack, bool byBoss, bool canReflect) {
		if (canReflect && reflectLevel > 0) {
			reflectLevel--;
			reflectEffHero.SetActive(reflectLevel > 0);
			SoundsFX.Instance.Play("shield01");
			if (minion) ChangeMinionLife(-Absorb(ref minionDValue, attack), "reflection");
			else if (!monsterDead) ChangeBossLife(-Absorb(ref bDValue, attack), "reflection");
			UpdateMinionDeffense(0);
			UpdateBossDeffense(0);
			return;
		}
		int before = pDValue;
		int damage = Absorb(ref pDValue, attack);
		UpdatePlayerDeffense(0);
		if (byBoss) {
			bossSkill.CheckSkill("bossattack");
			bossSkill.CheckSkill("bossattacktoanyone");
		}
		if (pDValue < before) bossSkill.CheckSkill("heroshield");
		if (damage > 0) ChangePlayerLife(-damage, "attack");
	}

	void HitMercenary (int attack, bool byBoss) {
		int damage = Absorb(ref merDValue, attack);
		UpdateMercenaryDeffense(0);
		if (byBoss) bossSkill.CheckSkill("bossattacktoanyone");
		if (damage > 0) ChangeMercenaryLife(-damage, "attack");
	}

	// The end of a turn: each poison takes 1 life and drops by 1; paralysis and sleep drop by 1 (a sleeper wakes at 0, "bosssleep" fires each turn the boss sleeps); the healing spree heals 1 for hSpreeLevel+1 turns.
	void EndOfTurn () {
		if (pPoisoned > 0) {
			pPoisoned--;
			UpdateStatusCounters();
			ChangePlayerLife(-1, "poison");
			if (heroDead) return;
		}
		if (pParalyzed > 0) pParalyzed--;
		if (healingSpree.activeSelf) {
			ChangePlayerLife(1, "healingspree");
			hSpreeLevel--;
			if (hSpreeLevel < 0) {
				hSpreeLevel = 0;
				healingSpree.SetActive(false);
			}
		}

		if (minion) {
			if (minionSleepTime > 0) {
				minionSleepTime--;
				if (minionSleepTime == 0) EnemyIdle(minionPrfb, minionParalyzed);
			}
			if (minionParalyzed > 0) {
				minionParalyzed--;
				if (minionParalyzed == 0 && minionSleepTime == 0) EnemyIdle(minionPrfb, 0);
			}
			if (minionPoisoned > 0) {
				minionPoisoned--;
				ChangeMinionLife(-1, "poison");
			}
		}

		if (!monsterHidden && !monsterDead) {
			if (monsterSleep) {
				bossSkill.CheckSkill("bosssleep");
				nrOfAtempts--;
				if (nrOfAtempts <= 0) {
					nrOfAtempts = 0;
					monsterSleep = false;
					EnemyIdle(GameObject.FindGameObjectWithTag("boss"), bossParalyzed);
				}
				UpdateAttempts();
			}
			if (bossParalyzed > 0) {
				bossParalyzed--;
				if (bossParalyzed == 0 && !monsterSleep) EnemyIdle(GameObject.FindGameObjectWithTag("boss"), 0);
			}
			if (bossPoisoned > 0 && !monsterDead) {
				bossPoisoned--;
				ChangeBossLife(-1, "poison");
			}
		}
		UpdateStatusCounters();
	}

	static void EnemyIdle (GameObject enemy, int paralyzed) {
		if (enemy == null) return;
		enemy.GetComponent<SkeletonAnimation>().state.SetAnimation(0, paralyzed > 0 ? "Paralyzed" : "Idle1", true);
	}

	// ---------------------------------------------------------------- life and deaths

	// A heal stops at the maximum but never cuts back an overheal.
	static int Heal (int life, int amount, int max) {
		return System.Math.Max(life, System.Math.Min(life + amount, max));
	}

	// A loss (amount < 0) stops at 0; returns the life lost.
	static int Lose (ref int life, int amount) {
		int lost = System.Math.Min(-amount, life);
		life -= lost;
		return lost;
	}

	// Heals stop at the maximum but never cut back an overheal (GodMode, FairPlay); losses stop at 0, count in gameLives and fire "life"; heals fire "herolife+".
	public void ChangePlayerLife (int amount, string source) {
		if (heroDead) return;
		if (amount > 0) {
			int healed = Heal(playerLifeAmount, amount, playerLifeAmountMax);
			bool gained = healed > playerLifeAmount;
			playerLifeAmount = healed;
			UpdatePlayerLife();
			if (gained) bossSkill.CheckSkill("herolife+");
		}
		else if (amount < 0) {
			gameLives -= Lose(ref playerLifeAmount, amount);
			UpdatePlayerLife();
			if (!heroDead) bossSkill.CheckSkill("life");
		}
		else UpdatePlayerLife();
	}

	// Damage is raw (defence only counts in the attack exchange); heals stop at the maximum; losses count in gameDamage and fire "bosslife-"; at 0 the boss dies.
	public void ChangeBossLife (int amount, string source) {
		if (monsterDead) return;
		if (amount > 0) {
			bossLifeAmount = Heal(bossLifeAmount, amount, bossLifeAmountMax);
		}
		else if (amount < 0) {
			gameDamage -= Lose(ref bossLifeAmount, amount);
		}
		UpdateBossTexts();
		if (bossLifeAmount <= 0) BossIsDead();
		else if (amount < 0) bossSkill.CheckSkill("bosslife-");
	}

	// As the boss, with minionLifeMax; at 0 the minion dies.
	public void ChangeMinionLife (int amount, string source) {
		if (!minion) return;
		if (amount > 0) {
			minionLifeAmount = Heal(minionLifeAmount, amount, minionLifeMax);
		}
		else if (amount < 0) {
			gameDamage -= Lose(ref minionLifeAmount, amount);
		}
		UpdateMinionLife();
		if (minionLifeAmount <= 0) MinionIsDead();
	}

	// The mercenary's life has no cap (MercenaryPlus adds to it); at 0 the mercenary dies.
	public void ChangeMercenaryLife (int amount, string source) {
		if (!mercenary) return;
		merLifeAmount = System.Math.Max(0, merLifeAmount + amount);
		merLifeMax = System.Math.Max(merLifeMax, merLifeAmount);
		SetText(merLife, merLifeAmount);
		if (merLifeAmount <= 0) {
			mercenary = false;
			if (mercenaryPrfb != null) {
				mercenaryPrfb.GetComponent<SidekickAnimScript>().CharacterDeath();
				Destroy(mercenaryPrfb, 1f);
			}
			mercenaryPrfb = null;
			merAValue = 0;
			merDValue = 0;
			UpdateMercenaryTexts();
		}
	}

	// A minion's death: a kill, 1 gem, its statuses cleared; its death plays, then it goes.
	public void MinionIsDead () {
		if (!minion) return;
		gameKills++;
		if (minionPrfb != null) minionPrfb.GetComponent<MinionAnimScript>().CharacterDeath();
		sfxManager.StartCoroutine(sfxManager.MinionGemsBonus(PlayerPrefs.GetInt("gems"), 1));
		GemsCalc(1);
		if (minionPrfb != null) Destroy(minionPrfb, 2f);
		GameObject.Find("Minion").GetComponent<Minion_Script>().minionValues.SetActive(false);
		ClearMinion();
	}

	void RemoveMinion () {
		if (minion) GameObject.Find("Minion").GetComponent<Minion_Script>().DestroyMinion();
		ClearMinion();
	}

	void ClearMinion () {
		minion = false;
		minionPrfb = null;
		minionLifeAmount = 0;
		minionSleepTime = 0;
		minionParalyzed = 0;
		minionPoisoned = 0;
		reflectEffMinion.SetActive(false);
		UpdateStatusCounters();
	}

	// The boss's death: a kill, bossID gems, its trophy (or one more bonus gem on it once claimed), the skill off; a discovered door opens if the key is held.
	void BossIsDead () {
		monsterDead = true;
		bossLifeAmount = 0;
		monsterSleep = false;
		nrOfAtempts = 0;
		bossPoisoned = 0;
		bossParalyzed = 0;
		reflectEffBoss.SetActive(false);
		UpdateAttempts();
		UpdateStatusCounters();
		gameKills++;
		GameObject.FindGameObjectWithTag("boss").GetComponent<BossAnimScript>().CharacterDeath();
		sfxManager.StartCoroutine(sfxManager.BossGemsBonus(PlayerPrefs.GetInt("gems"), bossID));
		GemsCalc(bossID);

		string bosses = PlayerPrefs.GetString("bosses");
		if (bosses.Length >= bossID) {
			if (bosses[bossID - 1] < '2') {
				System.Text.StringBuilder b = new System.Text.StringBuilder(bosses);
				b[bossID - 1] = '2';
				PlayerPrefs.SetString("bosses", b.ToString());
			}
			else {
				string bonusKey = "boss" + bossID.ToString("00");
				PlayerPrefs.SetInt(bonusKey, PlayerPrefs.GetInt(bonusKey) + 1);
			}
		}

		bossSkill.DeactivateSkill();
		OpenDoorIfReady();
	}

	// The hero's death: the run ends (no Continue), the records are set, the map shows the death; its tap opens the statistics.
	void HeroIsDead () {
		heroDead = true;
		GameObject.FindGameObjectWithTag("hero").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Death", false);
		SoundsFX.Instance.Play("monsterhit01");
		LeaveRoom();

		PlayerPrefs.SetInt("saveContinue", 0);
		if (roomsCounter > PlayerPrefs.GetInt("RoomMaximum")) PlayerPrefs.SetInt("RoomMaximum", roomsCounter);
		SetRecords();
		rooms.GetComponent<Rooms>().EndMap();
	}

	// As Statistics_Outro does for a victory: lives lost and damage shown as sizes, each beaten record saved and its old value kept in the OR field.
	void SetRecords () {
		gameLives = System.Math.Abs(gameLives);
		gameDamage = System.Math.Abs(gameDamage);
		gameCoinsOR = Record("coinsRecord", gameCoins);
		gameTeethOR = Record("teethRecord", gameTeeth);
		gameTilesOR = Record("tilesRecord", gameTiles);
		gameKillsOR = Record("killsRecord", gameKills);
		gameRoomsOR = Record("roomsRecord", gameRooms);
		gameLootOR = Record("lootRecord", gameLoot);
		gameLivesOR = Record("lostlifesRecord", gameLives);
		gameDamageOR = Record("damageRecord", gameDamage);
	}

	static int Record (string keyName, int value) {
		int old = PlayerPrefs.GetInt(keyName);
		if (value <= old) return 0;
		PlayerPrefs.SetInt(keyName, value);
		return old;
	}

	// ---------------------------------------------------------------- minion, mercenary, statuses

	// Only "hire": Minion_Script picks the room's minion and its maximum values; it comes in at full strength, with no statuses.
	public void MinionControl (string action) {
		if (action != "hire") return;
		Minion_Script slot = GameObject.Find("Minion").GetComponent<Minion_Script>();
		GameObject prefab = slot.MinionBorn();
		if (prefab == null) return;
		ClearMinion();
		minionPrfb = Instantiate(prefab, slot.transform);
		minionPrfb.SetActive(true);
		minion = true;
		minionHired = Time.frameCount;
		minionAValue = minionAValueMax;
		minionDValue = minionDValueMax;
		minionLifeAmount = minionLifeMax;
		slot.minionValues.SetActive(true);
		UpdateMinionAttack(0);
		UpdateMinionDeffense(0);
		UpdateMinionLife();
		SkeletonAnimation skeleton = minionPrfb.GetComponent<SkeletonAnimation>();
		skeleton.state.SetAnimation(0, "Jump", false).Complete += delegate {
			skeleton.state.AddAnimation(0, "Idle1", true, 0f);
		};
	}

	// Only "hire": a mercenary of level 1..4 comes with attack = defence = level and life level+2; a new hire replaces the old one.
	public void MercenaryControl (string action, int level) {
		if (action != "hire") return;
		if (mercenaryPrfb != null) Destroy(mercenaryPrfb);
		SpawnMercenary();
		merAValue = level;
		merDValue = level;
		merLifeAmount = level + 2;
		merLifeMax = merLifeAmount;
		UpdateMercenaryTexts();
	}

	void SpawnMercenary () {
		mercenaryPrfb = Instantiate(mercenaryPrefab, GameObject.Find("Mercenary").transform);
		mercenaryPrfb.SetActive(true);
		mercenaryPrfb.tag = "sidekick";
		if (mercenaryPrfb.GetComponent<SidekickAnimScript>() == null) mercenaryPrfb.AddComponent<SidekickAnimScript>();
		mercenary = true;
	}

	// The Reflection card: the next `level` enemy strikes at the hero go back to the enemy.
	public void ReflectionCast (int level) {
		reflectLevel = level;
		reflectEffHero.SetActive(level > 0);
	}

	// After each reveal every other live bomb ticks down by 1; at 0 it blasts: everyone wakes, the hero loses 1 life, the mercenary, the minion (unless hired in this reveal: it has not started) and the visible boss 1 each through their BombExploded.
	public void BombCheck (int buttNr) {
		Transform revealed = itemsManager.room.roomArrayV[buttNr].transform;
		foreach (GameObject item in GameObject.FindGameObjectsWithTag("item")) {
			BombItem bomb = item.GetComponent<BombItem>();
			if (bomb == null || bomb.countdown <= 0 || item.transform.parent == revealed) continue;
			bomb.countdown--;
			item.GetComponentInChildren<Text>().text = "" + bomb.countdown;
			if (bomb.countdown == 0) {
				BombBlast(item);
				if (heroDead) return;
			}
		}
	}

	void BombBlast (GameObject bomb) {
		minionSleepTime = 0;
		nrOfAtempts = 0;
		monsterSleep = false;
		UpdateAttempts();
		UpdateStatusCounters();
		if (minion) EnemyIdle(minionPrfb, minionParalyzed);
		if (!monsterDead) EnemyIdle(GameObject.FindGameObjectWithTag("boss"), bossParalyzed);

		SoundsFX.Instance.Play("explosion01");
		Instantiate(detonation, bomb.transform.parent);
		GetComponent<CameraShake>().Shake(0.02f, 0.2f, 2f);
		itemsManager.DeleteItem(bomb);

		if (minion && minionPrfb != null && minionHired < Time.frameCount) minionPrfb.GetComponent<MinionAnimScript>().BombExploded();
		if (!monsterHidden && !monsterDead) GameObject.FindGameObjectWithTag("boss").GetComponent<BossAnimScript>().BombExploded();
		if (mercenary && mercenaryPrfb != null) mercenaryPrfb.GetComponent<SidekickAnimScript>().BombExploded();
		ChangePlayerLife(-1, "bomb");
	}

	// The boss's sleep counter: shown while the boss still sleeps some turns.
	public void UpdateAttempts () {
		attemptCircle.SetActive(nrOfAtempts > 0);
		SetText(attemptCircle, nrOfAtempts);
	}

	void UpdateStatusCounters () {
		ShowCounter(poisonCounter, poisonCounterText, pPoisoned);
		ShowCounter(paralyzedCounter, paralyzedCounterText, pParalyzed);
		ShowCounter(bossPoisonCounter, bossPoisonCounterText, bossPoisoned);
		ShowCounter(bossParalyzedCounter, bossParalyzedCounterText, bossParalyzed);
		ShowCounter(minionSleepCounter, minionSleepCounterText, minionSleepTime);
		ShowCounter(minionParalyzedCounter, minionParalyzedCounterText, minionParalyzed);
		ShowCounter(minionPoisonCounter, minionPoisonCounterText, minionPoisoned);
	}

	// A status counter shows only while its value is above 0.
	static void ShowCounter (GameObject counter, Text text, int value) {
		counter.SetActive(value > 0);
		text.text = "" + value;
	}

	// ---------------------------------------------------------------- cards

	// Pays the played card's printed price: coins, gems and each tile power, none below 0 (flag is unused: every caller passes false).
	public void Transactions (string cardName, bool flag) {
		Card_Script card = FindCard(cardName);
		if (card == null) return;
		if (card.priceCoins > 0) CoinsCalc(-card.priceCoins);
		if (card.priceGems > 0) GemsCalc(-card.priceGems);
		if (card.priceRed > 0) ChangeTPower("TP Red", -card.priceRed);
		if (card.priceGreen > 0) ChangeTPower("TP Green", -card.priceGreen);
		if (card.priceBlue > 0) ChangeTPower("TP Blue", -card.priceBlue);
		if (card.priceYellow > 0) ChangeTPower("TP Yellow", -card.priceYellow);
	}

	// The played copy of that name (copies of a card cost the same).
	Card_Script FindCard (string cardName) {
		Card_Script any = null;
		if (cardManager.deck != null) {
			foreach (GameObject c in cardManager.deck) {
				if (c == null || c.name != cardName) continue;
				if (c.GetComponent<Card_Script>().cardWasPlayed) return c.GetComponent<Card_Script>();
				if (any == null) any = c.GetComponent<Card_Script>();
			}
		}
		if (any == null && GameObject.Find(cardName) != null) any = GameObject.Find(cardName).GetComponent<Card_Script>();
		return any;
	}

	// A hand card can be tapped only when its price can be paid; penalty cards (…DOWN) can always be played, and PALADIN01 costs whatever coins there are. A card's Level Up Button shows only while it can be levelled.
	public void RefreshCards () {
		if (cardManager == null || cardManager.deck == null) return;
		foreach (GameObject c in cardManager.deck) {
			if (c == null) continue;
			Card_Script card = c.GetComponent<Card_Script>();
			card.levelUpButton.SetActive(card.CouldBeLeveled());
			if (card.cardWasPlayed || card.cardPosition < 1 || card.cardPosition > 4) continue;
			c.GetComponent<Button>().interactable = c.name.Contains("DOWN") || CanPay(card);
		}
	}

	bool CanPay (Card_Script card) {
		return (card.cardID == 19 || PlayerPrefs.GetInt("coins") >= card.priceCoins)
			&& PlayerPrefs.GetInt("gems") >= card.priceGems
			&& tPowerRed >= card.priceRed && tPowerGreen >= card.priceGreen
			&& tPowerBlue >= card.priceBlue && tPowerYellow >= card.priceYellow;
	}

	// ---------------------------------------------------------------- coins, gems, tile powers

	// Coins never go below 0; gains count in gameCoins.
	public void CoinsCalc (int amount) {
		PlayerPrefs.SetInt("coins", System.Math.Max(0, PlayerPrefs.GetInt("coins") + amount));
		if (amount > 0) gameCoins += amount;
		UpdateCoins();
	}

	// Gems never go below 0; gains count in gameTeeth.
	public void GemsCalc (int amount) {
		PlayerPrefs.SetInt("gems", System.Math.Max(0, PlayerPrefs.GetInt("gems") + amount));
		if (amount > 0) gameTeeth += amount;
		UpdateGems();
	}

	public void UpdateCoins () {
		SetText(coinsText, PlayerPrefs.GetInt("coins"));
		RefreshCards();
	}

	public void UpdateGems () {
		SetText(gemsText, PlayerPrefs.GetInt("gems"));
		RefreshCards();
	}

	// A tile power never goes below 0; the change sounds (its flying icons are the callers').
	public void ChangeTPower (string which, int amount) {
		ChangeTPowerWithoutEffect(which, amount);
		if (amount != 0) SoundsFX.Instance.Play(amount > 0 ? "magic01" : "minus01");
	}

	public void ChangeTPowerWithoutEffect (string which, int amount) {
		if (which == "TP Red") tPowerRed = System.Math.Max(0, tPowerRed + amount);
		else if (which == "TP Green") tPowerGreen = System.Math.Max(0, tPowerGreen + amount);
		else if (which == "TP Blue") tPowerBlue = System.Math.Max(0, tPowerBlue + amount);
		else if (which == "TP Yellow") tPowerYellow = System.Math.Max(0, tPowerYellow + amount);
		UpdateTPowers();
		RefreshCards();
	}

	void UpdateTPowers () {
		SetText(tpTexts[0], tPowerRed);
		SetText(tpTexts[1], tPowerGreen);
		SetText(tpTexts[2], tPowerBlue);
		SetText(tpTexts[3], tPowerYellow);
	}

	// ---------------------------------------------------------------- stats on screen

	// Attack is never lowered below 1 nor defence below 0 (direct writes such as Mirror or Swap may go lower); 0 only refreshes.
	static int Lower (int value, int delta, int floor) {
		if (delta >= 0) return value + delta;
		return System.Math.Max(value + delta, System.Math.Min(value, floor));
	}

	public void UpdatePlayerLife () {
		SetText(lifeText, playerLifeAmount);
		if (playerLifeAmount <= 0 && !heroDead) HeroIsDead();
	}

	public void UpdateMinionLife () {
		SetText(minionLife, minionLifeAmount);
	}

	public void UpdatePlayerAttack (int delta) {
		pAValue = Lower(pAValue, delta, 1);
		SetText(pAttack, pAValue);
	}

	public void UpdatePlayerDeffense (int delta) {
		pDValue = Lower(pDValue, delta, 0);
		SetText(pDeff, pDValue);
	}

	public void UpdateBossAttack (int delta) {
		bAValue = Lower(bAValue, delta, 1);
		SetText(bAttack, bAValue);
	}

	public void UpdateBossDeffense (int delta) {
		bDValue = Lower(bDValue, delta, 0);
		SetText(bDeff, bDValue);
	}

	public void UpdateMinionAttack (int delta) {
		minionAValue = Lower(minionAValue, delta, 1);
		SetText(minionAttack, minionAValue);
	}

	public void UpdateMinionDeffense (int delta) {
		minionDValue = Lower(minionDValue, delta, 0);
		SetText(minionDeff, minionDValue);
	}

	public void UpdateMercenaryAttack (int delta) {
		merAValue = Lower(merAValue, delta, 1);
		SetText(merAttack, merAValue);
	}

	public void UpdateMercenaryDeffense (int delta) {
		merDValue = Lower(merDValue, delta, 0);
		SetText(merDeff, merDValue);
	}

	void UpdateBossTexts () {
		SetText(bossLifeText, bossLifeAmount);
		SetText(bAttack, bAValue);
		SetText(bDeff, bDValue);
	}

	void UpdateMercenaryTexts () {
		SetText(merAttack, merAValue);
		SetText(merDeff, merDValue);
		SetText(merLife, merLifeAmount);
	}

	void UpdateAll () {
		SetText(lifeText, playerLifeAmount);
		SetText(pAttack, pAValue);
		SetText(pDeff, pDValue);
		UpdateBossTexts();
		UpdateMercenaryTexts();
		UpdateAttempts();
		UpdateStatusCounters();
		UpdateTPowers();
		UpdateCoins();
		UpdateGems();
	}

	static void SetText (GameObject counter, int value) {
		if (counter != null) counter.GetComponentInChildren<Text>().text = "" + value;
	}
}
