// The Game scene: the dungeon room, the hand of cards, the map, the fighters and the run's UI, with
// the objects the game scripts Find by name and the prefabs whose copies they read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Scenes
{
	// One-shot cards outside the collection (cardID 666): field, name, printed price (coins, red, green, blue, yellow).
	static readonly object[,] extraCards = {
		{ "cardRedDown", "REDDOWN", 0, 1, 0, 0, 0 }, { "cardGreenDown", "GREENDOWN", 0, 0, 1, 0, 0 },
		{ "cardBlueDown", "BLUEDOWN", 0, 0, 0, 1, 0 }, { "cardYellowDown", "YELLOWDOWN", 0, 0, 0, 0, 1 },
		{ "card10CoinsDown", "10COINSDOWN", 10, 0, 0, 0, 0 }, { "cardRedUp", "REDUP", 0, 0, 0, 0, 0 },
		{ "cardGreenUp", "GREENUP", 0, 0, 0, 0, 0 }, { "cardBlueUp", "BLUEUP", 0, 0, 0, 0, 0 },
		{ "cardYellowUp", "YELLOWUP", 0, 0, 0, 0, 0 }, { "card5CoinsUp", "5COINSUP", 0, 0, 0, 0, 0 },
		{ "cardTest", "TEST", 0, 0, 0, 0, 0 },
	};

	// Item icons: Items_Manager's field, then the name whose substring ShowInfoAbout matches.
	static readonly string[,] itemTable = {
		{ "bossIcon", "BossIco" }, { "doorIcon", "Door Icon" }, { "chestIcon", "Chest" }, { "trap01Icon", "Trap01" },
		{ "minion01Icon", "Nest 01" }, { "shield01Icon", "Shield01" }, { "sword01Icon", "Sword01" },
		{ "potionH01Button", "Potion Health" }, { "heartIco", "Heart" }, { "poison01Icon", "Poison01" },
		{ "magnet01Icon", "Magnet01" }, { "bomb01Icon", "Bomb01" }, { "cardIcon", "Card Icon" }, { "webIcon", "Web" },
		{ "purseIcon", "Purse" }, { "coconIcon", "Cocon" }, { "steroidsIcon", "Steroids" }, { "holeIcon", "Rainbow Hole" },
		{ "thiefIcon", "Thief" }, { "moonstoneIcon", "Moonstone" }, { "woodooIcon", "Woodoo Doll" },
		{ "rootIcon", "Root of Lost" }, { "loteryIcon", "Lotery" }, { "wireIcon", "Barbed Wire" }, { "hornIcon", "War Horn" },
		{ "idolIcon", "Evil Idol" }, { "mirrorIcon", "Magic Mirror" }, { "fireIcon", "Magic Fire" },
		{ "switchIcon", "Reflect Switch" }, { "xCardIcon", "X Card" },
	};

	// Flying icons of SFX_Manager that carry Effect_Plus.
	static readonly string[] effectIcons = { "healthIco", "attackIco", "deffenseIco", "redTPIco", "greenTPIco", "blueTPIco", "yellowTPIco", "coinIco", "gemIco", "zzzIco" };

	// Counters and icons of the top bar and the fighters' stat boxes, found by name; each shows a Text.
	static readonly string[] gameUiNames = {
		"CoinIco", "GemsIco", "RedTPIco", "GreenTPIco", "BlueTPIco", "YellowTPIco", "Coins Text", "Gems Text",
		"Teeth Counter", "Player Ico", "Life", "Attack", "Deffense", "Boss Ico", "BossLife", "Attack Boss",
		"Deffense Boss", "Boss Statuses", "SkillCounter",
	};

	const int RoomTiles = 20;
	const int MapWindows = 50;

	// The whole Game scene.
	static void BuildGame ()
	{
		LoaderAndSound ();
		Add<Camera> (Obj ("Main Camera", null, "MainCamera"));
		GameObject gcObj = Obj ("Game Controller");
		Game_Controller gc = Add<Game_Controller> (gcObj);
		Add<CameraShake> (gcObj);
		gc.tilesManager = Add<Tilepowers_manager> (gcObj);
		gc.systemTools = Add<SystemTools> (gcObj);

		GameObject ui = Obj ("Game UI");
		Add<Canvas> (ui);
		foreach (string n in gameUiNames)
			Add<Text> (Obj (n, ui));
		foreach (string n in new[] { "Cards Show Position", "Show Card Place", "Zero Position", "AttackSpellPosition", "Drop Card Position",
			"Added Card Position" })
			Obj (n);
		// Cards wait below the screen; the hand is a row at the bottom.
		foreach (string n in new[] { "Hide Card Place", "Cards Hideout", "Cards Mid Hideout" })
			Obj (n).transform.position = new Vector3 (0, -12, 0);

		// Fighters: the hero, the boss (hidden until its tile), the minion and mercenary slots.
		GameObject hero = Obj ("Player Guy", null, "hero");
		Add<SkeletonAnimation> (hero);
		Add<HeroAnimScript> (hero);
		GameObject boss = Obj ("Boss", null, "boss");
		Add<SkeletonAnimation> (boss);
		Add<BossAnimScript> (boss);
		Minion_Script ms = Obj<Minion_Script> ("Minion");
		for (int i = 1; i <= 5; i++)
			SetField (ms, "minion0" + i, Fighter ("Minion0" + i, "minion"));
		for (int i = 1; i <= 15; i++)
			SetField (ms, "finalminion" + i.ToString ("00"), Fighter ("Final Minion" + i.ToString ("00"), "minion"));
		ms.minionValues = Obj ("Minion Values", ui);
		ms.minionValues.SetActive (false);
		GameObject merc = Obj ("Mercenary");

		gc.playerChar = hero;
		gc.playerIco = GameObject.Find ("Player Ico");
		gc.monsterIco = GameObject.Find ("Boss Ico");
		gc.pAttack = GameObject.Find ("Attack");
		gc.pDeff = GameObject.Find ("Deffense");
		gc.bAttack = GameObject.Find ("Attack Boss");
		gc.bDeff = GameObject.Find ("Deffense Boss");
		gc.minionAttack = Number ("Minion Attack", ms.minionValues);
		gc.minionDeff = Number ("Minion Deffense", ms.minionValues);
		gc.merAttack = Number ("Mercenary Attack", merc);
		gc.merDeff = Number ("Mercenary Deffense", merc);
		// Status counters, hidden while zero: each GameObject field and its "...Text" twin.
		foreach (string f in new[] { "poisonCounter", "paralyzedCounter", "bossPoisonCounter", "bossParalyzedCounter",
			"minionSleepCounter", "minionParalyzedCounter", "minionPoisonCounter" }) {
			string name = System.Text.RegularExpressions.Regex.Replace (f, "([a-z])([A-Z])", "$1 $2");
			GameObject counter = Number (char.ToUpper (name[0]) + name.Substring (1), ui, false);
			SetField (gc, f, counter);
			SetField (gc, f + "Text", counter.GetComponent<Text> ());
		}
		gc.attemptCircle = Number ("Boss Sleep Counter", ui, false);
		gc.minionLife = Number ("Minion Life", ms.minionValues);
		gc.merLife = Number ("Mercenary Life", merc);
		gc.mercenaryPrefab = Fighter ("Sidekick", "sidekick");
		gc.tilePower = Prefab ("Tile Power");
		gc.healingSpree = Inactive ("Healing Spree", hero);
		gc.reflectEffHero = Inactive ("Reflect Hero", hero);
		gc.reflectEffBoss = Inactive ("Reflect Boss", ui);
		gc.reflectEffMinion = Inactive ("Reflect Minion", ui);
		gc.attackButton = Obj ("Attack Button", ui);
		Add<Button> (gc.attackButton);
		gc.attackButton.SetActive (false);
		gc.attackButtonAnimation = Obj ("Attack Flag", gc.attackButton);
		Add<SkeletonAnimation> (gc.attackButtonAnimation);
		gc.dDoorClosed = Icon ("Door Closed", "roomdoor");
		gc.dDoorOpened = Icon ("Door Opened", "roomdoor");
		Wire (gc.dDoorOpened, delegate (GameObject door) { GameObject.Find ("Blocking Canvas").GetComponent<Blocking_Canvas_Script> ().BlockAndWait (); });
		foreach (string f in new[] { "magicEffect", "bleeding", "poisoning", "detonation", "shieldBlock", "swordCrack" })
			SetField (gc, f, Effect (f));

		// Input lock and the door's enter button.
		GameObject blocking = Obj ("Blocking Canvas", ui);
		Blocking_Canvas_Script bcs = Add<Blocking_Canvas_Script> (blocking);
		bcs.blockingButton = Obj ("Blocking Button", blocking);
		Add<Button> (bcs.blockingButton);
		Blockers.Add (bcs.blockingButton);
		bcs.enterButton = Btn ("Enter Button", blocking, bcs.UnblockAndEnter).gameObject;
		bcs.enterButton.SetActive (false);
		gc.blockingCanvas = blocking;

		BuildCards (gc);
		BuildItems (gc);
		BuildRoom ();
		gc.rooms = BuildDungeonMap (gc);

		SFX_Manager sm = Obj<SFX_Manager> ("SFX Manager");
		foreach (string f in effectIcons)
			SetField (sm, f, EffectIcon (f));
		gc.sfxManager = sm;

		GameObject bossSkill = Obj ("Boss Skill", ui);
		gc.bossSkill = Add<Boss_Skill_Script> (bossSkill);
		gc.bossSkill.bossSkillSign = Inactive ("Boss Skill Sign", bossSkill);
		// The sixteen bosses' skill signs and the three pips of the countdown start hidden.
		for (int i = 1; i <= 16; i++)
			SetField (gc.bossSkill, "bossSkill" + i.ToString ("000"), Inactive ("Boss Skill " + i.ToString ("00"), bossSkill));
		for (int i = 1; i <= 3; i++)
			SetField (gc.bossSkill, "waitingTimeIco" + i, Inactive ("Skill Pip " + i, bossSkill));
		gc.bossSkill.skillEffect = Effect ("Skill Effect");
		gc.bossSkill.skillUsedEffect = Effect ("Skill Used Effect");

		// Hero skills: one button per class and the uses counter (not the boss skill's "SkillCounter"), shown by heroes_skill_manager.
		GameObject hsmObj = Obj ("Heroes Skill Manager", ui);
		heroes_skill_manager hsm = Add<heroes_skill_manager> (hsmObj);
		hsm.skillCounter = Number ("Hero Skill Counter", hsmObj, false);
		hsm.skillCounterText = hsm.skillCounter.GetComponent<Text> ();
		hsm.skillBarbar = Btn ("Barbar Skill", hsmObj, hsm.BarbarSkill).gameObject;
		hsm.skillThief = Btn ("Thief Skill", hsmObj, hsm.ThiefSkill).gameObject;
		hsm.skillSorcerer = Btn ("Sorcerer Skill", hsmObj, hsm.SorcererSkill).gameObject;
		hsm.skillPaladin = Btn ("Paladin Skill", hsmObj, hsm.PaladinSkill).gameObject;
		foreach (GameObject s in new[] { hsm.skillBarbar, hsm.skillThief, hsm.skillSorcerer, hsm.skillPaladin })
			s.SetActive (false);
		hsm.heroParalysedCounter = gc.paralyzedCounter.transform;
		hsm.heroPoisonedCounter = gc.poisonCounter.transform;
		gc.cardManager.sorcererSkill = hsm.skillSorcerer;
		gc.sfxManager.sorcSkillButton = hsm.skillSorcerer;

		InfoManager (ui);

		Btn ("Pause Button", ui, gc.PauseGame);
		// The tips start hidden; Tips shows one at a time.
		Tips tips = Obj<Tips> ("Tips", ui);
		foreach (FieldInfo f in typeof (Tips).GetFields ())
			if (f.FieldType == typeof (GameObject))
				f.SetValue (tips, Inactive (f.Name, tips.gameObject));
		Obj<Cloud> ("Cloud", ui);
		ShareScreenshot share = Obj<ShareScreenshot> ("Share Button", ui);
		Add<Button> (share.gameObject).onClick.AddListener (share.ShareBtnPress);

		BuildEnd (gc, ui, hero, boss);
	}

	// A fighter prefab: tagged, with its skeleton and the anim script the code takes from it.
	static GameObject Fighter (string name, string tag)
	{
		GameObject p = Prefab (name);
		p.tag = tag;
		Add<SkeletonAnimation> (p);
		if (tag == "minion")
			Add<MinionAnimScript> (p);
		else
			Add<SidekickAnimScript> (p);
		return p;
	}

	// A number shown on the screen: an object with a Text showing "0".
	static GameObject Number (string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj (name, parent);
		Add<Text> (go).text = "0";
		go.SetActive (active);
		return go;
	}

	static GameObject Inactive (string name, GameObject parent)
	{
		GameObject go = Obj (name, parent);
		go.SetActive (false);
		return go;
	}

	// An item icon prefab: tagged, an Image and a Button, and the long press that opens its info.
	static GameObject Icon (string name, string tag = "item")
	{
		GameObject p = Prefab (name);
		p.tag = tag;
		Add<Image> (p);
		Add<Button> (p);
		Add<ItemLongPress> (p);
		return p;
	}

	// A one-shot visual effect: it removes itself after a second (Particlekill).
	static GameObject Effect (string name)
	{
		return Prefab<Particlekill> (name).gameObject;
	}

	// A flying icon (SpriteRenderer, Effect_Plus).
	static GameObject EffectIcon (string name)
	{
		GameObject p = Prefab<SpriteRenderer> (name).gameObject;
		Add<Effect_Plus> (p);
		return p;
	}

	// A prefab button's listener as its inspector wires it: kept by a PersistentClick, so every copy gets it.
	static void Wire (GameObject prefab, Action<GameObject> action)
	{
		if (prefab.GetComponents<Button> ().Length == 0)
			Add<Button> (prefab);
		PersistentClick pc = Add<PersistentClick> (prefab);
		pc.action = prefab.name;
		persistentClicks[prefab.name] = action;
	}

	static readonly Dictionary<string, Action<GameObject>> persistentClicks = new Dictionary<string, Action<GameObject>> ();

	// Stands in for a prefab Button's persistent onClick listener (runtime listeners are not copied).
	public class PersistentClick : MonoBehaviour
	{
		public string action;

		void Awake ()
		{
			GetComponent<Button> ().onClick.AddListener (delegate { persistentClicks[action] (gameObject); });
		}
	}

	// Cards Manager with its hand slots and the card prefabs (Card_Script, cardID, the names the code matches).
	static void BuildCards (Game_Controller gc)
	{
		GameObject cmObj = Obj ("Cards Manager");
		Cards_Manager cm = Add<Cards_Manager> (cmObj);
		gc.cardManager = cm;
		for (int i = 1; i <= 4; i++) {
			GameObject slot = Obj ("Card Position " + i, cmObj);
			slot.transform.position = new Vector3 (2 * i - 5, -4, 0);
			SetField (cm, "cardPosition" + i, slot);
		}
		cm.cardsHideout = GameObject.Find ("Cards Hideout");
		foreach (string f in new[] { "level1FrameAnim", "level2FrameAnim", "level3FrameAnim", "trashCanAnim" })
			SetField (cm, f, Prefab<SkeletonAnimation> (f).gameObject);

		// The card prefabs: each field is "card" and the card's name (MAGNET's is cardBarrier), in any case.
		for (int i = 0; i < CardNames.Length; i++) {
			string field = "card" + (CardNames[i] == "MAGNET" ? "BARRIER" : CardNames[i].Replace (" ", ""));
			typeof (Cards_Manager).GetFields ().First (f => string.Equals (f.Name, field, StringComparison.OrdinalIgnoreCase))
				.SetValue (cm, GameCard (i + 1, null, gc, cm).gameObject);
		}
		for (int i = 0; i < extraCards.GetLength (0); i++) {
			Card_Script c = GameCard (666, "Card " + extraCards[i, 1], gc, cm);
			c.priceCoins = (int)extraCards[i, 2];
			c.priceRed = (int)extraCards[i, 3];
			c.priceGreen = (int)extraCards[i, 4];
			c.priceBlue = (int)extraCards[i, 5];
			c.priceYellow = (int)extraCards[i, 6];
			c.item = true;
			SetField (cm, (string)extraCards[i, 0], c.gameObject);
		}
	}

	// A card prefab that knows the scene's controller and cards manager from the start.
	static Card_Script GameCard (int id, string name, Game_Controller gc, Cards_Manager cm)
	{
		Card_Script c = Card (id, null, name);
		c.tag = "card";
		c.gControl = gc;
		c.cardManager = cm;
		// Its level-up button (shown on the card during a run) levels this card up with gems.
		c.levelUpButton = Obj ("Level Up Button", c.gameObject);
		Wire (c.levelUpButton, delegate (GameObject b) { b.transform.parent.GetComponent<Card_Script> ().LevelUpCard (); });
		return c;
	}

	// Items Manager with an icon prefab per item kind (bomb: BombItem and its countdown text; idol: Counter; thief: Thief).
	static void BuildItems (Game_Controller gc)
	{
		Items_Manager im = Obj<Items_Manager> ("Items Manager");
		gc.itemsManager = im;
		for (int i = 0; i < itemTable.GetLength (0); i++)
			SetField (im, itemTable[i, 0], Icon (itemTable[i, 1]));
		Add<BombItem> (im.bomb01Icon);
		Add<Text> (Obj ("Countdown", im.bomb01Icon));
		Add<Counter> (im.idolIcon);
		Add<Thief> (Obj<SkeletonAnimation> ("Thief Figure", im.thiefIcon).gameObject);
		// The card and X-card icons are only a preview (CardPreview), never an item under a tile.
		im.cardIcon.tag = im.xCardIcon.tag = "Untagged";
		im.magicCloud = Effect ("Magic Cloud");
		im.dustCloud = Effect ("Dust Cloud");
		im.signalIcoSword = Prefab<Image> ("Signal Sword").gameObject;
		im.signalIcoShield = Prefab<Image> ("Signal Shield").gameObject;
		// Info panels start hidden inside the info frame; ShowInfoAbout opens the frame and the item's panel.
		im.itemInfo = Inactive ("itemInfo", GameObject.Find ("Game UI"));
		foreach (FieldInfo f in typeof (Items_Manager).GetFields ())
			if (f.Name.EndsWith ("Info") && f.FieldType == typeof (GameObject) && f.Name != "itemInfo")
				f.SetValue (im, Inactive (f.Name, im.itemInfo));
		// A tap on the info frame closes it.
		Add<Button> (im.itemInfo).onClick.AddListener (delegate { im.itemInfo.SetActive (false); });
	}

	// The room: a row of tiles, each a Button with Tile_script and a unique name.
	static void BuildRoom ()
	{
		GameObject roomObj = Obj ("Room");
		Dungeon_Room room = Add<Dungeon_Room> (roomObj);
		room.roomArrayV = new GameObject[RoomTiles];
		for (int i = 0; i < RoomTiles; i++) {
			GameObject tile = Obj ("Tile " + i.ToString ("00"), roomObj);
			Add<Image> (tile);
			Add<Button> (tile);
			Tile_script ts = Add<Tile_script> (tile);
			ts.tilenow = Obj ("Tile Face", tile);
			Add<SpriteRenderer> (ts.tilenow);
			Add<Image> (ts.tilenow);
			room.roomArrayV[i] = tile;
		}
	}

	// The dungeon map: windows 00..49 (tag "window") and tunnels under the icons layer (tag "dungeonmap"),
	// the four folded maps, and the map marks (tag "mapico").
	static GameObject BuildDungeonMap (Game_Controller gc)
	{
		GameObject roomsObj = Obj ("Rooms");
		Rooms r = Add<Rooms> (roomsObj);
		r.mapPosition = Obj ("Map Position", roomsObj);
		r.hidePosition = Obj ("Map Hide Position", roomsObj);
		r.hidePosition.transform.position = new Vector3 (0, -100, 0);
		r.roomsIcons = Obj ("Map Icons", roomsObj, "dungeonmap");
		r.windows = new GameObject[MapWindows];
		for (int i = 0; i < MapWindows; i++)
			r.windows[i] = Obj ("Window " + i.ToString ("00"), r.roomsIcons, "window");
		for (int i = 1; i <= 5; i++) {
			SetField (r, "tunnel01_0" + i, Obj ("Tunnel " + i, r.roomsIcons));
			SetField (r, "barricade0" + i, Obj ("Barricade " + i, r.roomsIcons));
		}
		// The room map and the death map become tappable when unfolded (Rooms); the others always are.
		r.mapBackground = FoldedMap ("Map", roomsObj, gc.NewRoom, false);
		r.mapPause = FoldedMap ("Map Pause", roomsObj, gc.UnpauseGame, true);
		Blockers.Add (r.mapBackground);
		Blockers.Add (r.mapPause);
		r.mapBases = FoldedMap ("Map Bases", roomsObj, gc.UnpauseGame, true);
		r.mapEnd = FoldedMap ("Map End", roomsObj, null, false);
		r.mapOutro = FoldedMap ("Map Outro", roomsObj, null, true);
		r.roomOk = MapMark ("Mapico OK");
		r.roomFight = MapMark ("Mapico Fight");
		r.roomDeath = MapMark ("Mapico Death");
		r.roomRecord = MapMark ("Mapico Record");
		r.roomBase = MapMark ("Mapico Base");
		r.lightOn = Prefab ("Window Light");
		r.lightOn.tag = "wlight";
		r.digIt = Prefab ("Digging Button");
		Add<Text> (r.digIt);
		Wire (r.digIt, delegate (GameObject b) { GameObject.Find ("Rooms").GetComponent<Rooms> ().DigTunnel (b); });
		r.goThru = Prefab ("GoToTunnel Button");
		Wire (r.goThru, delegate (GameObject b) { GameObject.Find ("Rooms").GetComponent<Rooms> ().GoThruTunnel (b); });
		r.bat = Prefab ("Bat");
		Add<MeshRenderer> (r.bat);
		return roomsObj;
	}

	// A folded map: hidden, a Button and the skeleton that unfolds it.
	static GameObject FoldedMap (string name, GameObject parent, UnityAction onClick, bool tappable)
	{
		GameObject go = Btn (name, parent, onClick).gameObject;
		go.GetComponent<Button> ().interactable = tappable;
		Add<SkeletonAnimation> (Obj (name + " Paper", go));
		go.SetActive (false);
		return go;
	}

	static GameObject MapMark (string name)
	{
		GameObject p = Prefab (name);
		p.tag = "mapico";
		Add<SpriteRenderer> (p);
		return p;
	}

	// Death statistics (opened by a tap on the death map), victory outro and its statistics (the recap paper).
	static void BuildEnd (Game_Controller gc, GameObject ui, GameObject hero, GameObject boss)
	{
		Rooms rooms = GameObject.Find ("Rooms").GetComponent<Rooms> ();
		GameObject stats = Obj ("Statistics", ui);
		Statistics st = Add<Statistics> (stats);
		st.gemIco = EffectIcon ("Statistics Gem");
		StatTexts (stats, out st.statisticsText, out st.scoreText, out st.teethText);
		st.bones = Obj<SkeletonAnimation> ("Bones", stats).gameObject;
		gc.exitToMainMenuButton = Obj ("Exit To Main Menu", stats);
		Add<Button> (gc.exitToMainMenuButton).interactable = false;
		Buttons_Manager bm = Obj<Buttons_Manager> ("Buttons Manager");
		gc.exitToMainMenuButton.GetComponent<Button> ().onClick.AddListener (bm.ToMainMenu);
		stats.SetActive (false);
		rooms.mapEnd.GetComponent<Button> ().onClick.AddListener (delegate { rooms.mapEnd.SetActive (false); stats.SetActive (true); });

		GameObject outro = Obj ("Outro Manager");
		Outro_Manager om = Add<Outro_Manager> (outro);
		om.outroPaper = Obj ("Outro Paper", ui);
		Statistics_Outro so = Add<Statistics_Outro> (om.outroPaper);
		so.gemIco = st.gemIco;
		StatTexts (om.outroPaper, out so.statisticsText, out so.scoreText, out so.teethText);
		so.bones = Obj<SkeletonAnimation> ("Outro Bones", om.outroPaper).gameObject;
		om.outroPaper.SetActive (false);
		om.room = GameObject.Find ("Room");
		om.hero = hero;
		om.boss = boss;
		// The blocking canvas's tap sends the dwarves off; its clip's event starts MoveHero.
		om.outroBlockingCanvas = Obj ("Outro Blocking Canvas", ui);
		Button ob = Add<Button> (om.outroBlockingCanvas);
		ob.interactable = false;
		ob.onClick.AddListener (delegate { om.GetOut (); om.StartCoroutine (om.MoveHero ()); });
		om.outroBlockingCanvas.SetActive (false);
		om.backgroundAnim = Add<Animator> (Obj ("Outro Background", outro));
		om.backgroundAnim.enabled = false;
		for (int i = 1; i <= 3; i++) {
			GameObject dwarf = Obj<SkeletonAnimation> ("Dwarf " + i, outro).gameObject;
			Dwarves_outro_script d = Add<Dwarves_outro_script> (dwarf);
			d.textCloud = Obj ("Text Cloud", dwarf);
			d.outOfScene = Obj ("Out Of Scene " + i, outro);
			d.outOfScene.transform.position = new Vector3 (10, 0, 0);
			SetField (om, "dwarf" + i, dwarf);
			dwarf.SetActive (false);
		}
		om.dwarf2Canvas = Obj ("Dwarf Canvas", om.dwarf2);
		om.finalKey = Inactive ("Final Key", outro);
		om.outroClone = Inactive ("Outro Clone", outro);
		om.exitToMainMenuButton = Btn ("Outro Exit", ui, delegate { om.Victory ("exit"); }).gameObject;
		om.exitToMainMenuButton.SetActive (false);
		// Lights and props the outro turns off; 17 is the map (Rooms), 18 the dwarves' corner, 19 the boss.
		for (int i = 1; i <= 16; i++)
			SetField (om, "turnOff" + i.ToString ("00"), Obj ("Candle " + i.ToString ("00"), outro));
		om.turnOff17 = rooms.gameObject;
		om.turnOff18 = Obj ("Dwarves Corner", outro);
		om.turnOff19 = boss;
		rooms.mapOutro.GetComponent<Button> ().onClick.AddListener (delegate { om.Victory ("recap"); });
	}

	static void StatTexts (GameObject panel, out Text statistics, out Text score, out Text teeth)
	{
		statistics = Add<Text> (Obj (panel.name + " Text", panel));
		score = Add<Text> (Obj (panel.name + " Score", panel));
		teeth = Add<Text> (Obj (panel.name + " Gems", panel));
	}
}
