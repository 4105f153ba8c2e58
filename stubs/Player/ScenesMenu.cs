// The scene "Menu": main menu, hero list with the stat bags, trophies, shop, options, load form,
// the card collection with its info box, and the recruits crowd.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public partial class Scenes
{
	static void BuildMenu ()
	{
		LoaderAndSound ();
		GameObject buttons = Obj ("Buttons Manager");
		Buttons_Manager bm = Add<Buttons_Manager> (buttons);
		IAPManager iap = Obj<IAPManager> ("IAP Manager");

		GameObject canvas = Obj ("Canvas");
		Add<Canvas> (canvas);
		InfoManager (canvas);

		Menu_Manager menu = Obj<Menu_Manager> ("Menu Manager");
		menu.buttonManager = buttons;

		// Top bar: the gem counter that trophies and the shop bonus count up, and the icon their gems fly to.
		GameObject top = Obj ("Trophies", canvas);
		Obj ("GemsIco", top);
		Add<trophies_gemscounter> (Label ("Gems Counter", top).gameObject);

		// Main menu
		GameObject main = Obj ("Main Menu", canvas);
		menu.mainMenu = main;
		Btn ("Play", main, menu.HeroMenuOn, "play");
		menu.TutorialButtonBlock = Obj ("Tutorial Button Block", main);
		Btn ("Trophies Button", main, menu.ShowTrophiesInMenu, "trophies");
		ShopButton_Script mascots = Add<ShopButton_Script> (Btn ("Shop Button", main, menu.ShowShop).gameObject);
		Label ("Shop Label", mascots.gameObject, "shop");
		mascots.dragon = Obj<SkeletonAnimation> ("Dragon", mascots.gameObject).gameObject;
		mascots.king = Obj<SkeletonAnimation> ("King", mascots.gameObject).gameObject;
		mascots.queen = Obj<SkeletonAnimation> ("Queen", mascots.gameObject).gameObject;
		Btn ("Options Button", main, menu.OptionsMenuOnOff, "options");
		Btn ("Map Button", main, () => menu.LoadScene ("Map"), "map");
		Btn ("Cards Button", main, () => menu.cardsManagerUI.SetActive (true), "cards");
		Btn ("Exit Button", main, menu.ExitGame, "exit");
		menu.portalLeftUndiscovered = Obj ("Portal Left Undiscovered", main);
		menu.portalLeftDiscovered = Btn ("Portal Left Discovered", main, menu.UnderConstructionButton).gameObject;
		menu.portalLeftDiscovered.SetActive (false);
		menu.portalRightUndiscovered = Obj ("Portal Right Undiscovered", main);
		menu.portalRightDiscovered = Obj ("Portal Right Discovered", main);
		menu.portalRightDiscovered.SetActive (false);
		Obj<rotation_left> ("Portal Swirl Left", main);
		Obj<rotation_right> ("Portal Swirl Right", main);

		BuildHeroList (menu, canvas);
		BuildTrophies (menu, canvas);
		BuildShop (menu, canvas, iap);
		BuildOptions (menu, canvas);
		BuildLoadForm (menu, canvas);
		BuildCollection (menu, canvas, bm);
		BuildRecruits ();
	}

	// "Select Hero" (Menu_Manager.selectHeroMenu, found by name while open): the four heroes, the
	// small rotating previews, the arrows, the deck counters, and each hero's stat bag.
	static void BuildHeroList (Menu_Manager menu, GameObject canvas)
	{
		GameObject sel = Obj ("Select Hero", canvas);
		Select_Hero_Manager sh = Add<Select_Hero_Manager> (sel);
		menu.selectHeroMenu = sel;
		sh.leftArrow = Btn ("Left Arrow", sel, () => sh.SwitchHero ("left")).gameObject;
		sh.rightArrow = Btn ("Right Arrow", sel, () => sh.SwitchHero ("right")).gameObject;
		Btn ("Close Heroes", sel, menu.HeroMenuOn, "close");

		string[] heroes = { "barbar", "sorcerer", "thief", "paladin" };
		string[] titles = { "Barbar", "Sorcerer", "Thief", "Paladin" };
		string[] levels = { "barbarLevels", "sorcererLevels", "thiefLevels", "paladynLevels" };
		for (int i = 0; i < 4; i++) {
			string hero = heroes[i];
			GameObject big = Btn ("Button " + titles[i], sel, () => menu.SelectHero (hero)).gameObject;
			GameObject small = Obj (titles[i] + " Small", sel);
			Add<MeshRenderer> (small);
			Add<SkeletonAnimation> (small);
			GameObject plus = Obj (titles[i] + " Plus", sel);
			Text level = Label (titles[i] + " Level", sel);
			GameObject deckBtn = Btn (titles[i] + " Deck", sel, () => menu.cardsManagerUI.SetActive (true)).gameObject;
			Text cards = Label (titles[i] + " Cards", deckBtn);
			BuildBag (big, titles[i], levels[i]);
			SetField (sh, hero, big);
			SetField (sh, hero + "Small", small);
			SetField (sh, hero + "Plus", plus);
			SetField (sh, (hero == "paladin" ? "paladyn" : hero) + "Level", level);
			SetField (menu, hero + "DeckBtn", deckBtn);
			SetField (menu, "cards" + titles[i], cards);
		}
		foreach (string pos in new string[] { "Left", "Center", "Right", "SmallLeft", "SmallCenter", "SmallRight", "SmallLeftBehind", "SmallRightBehind" })
			SetField (sh, "position" + pos, Obj ("Position " + pos, sel));
		sh.positionLeft.transform.position = new Vector3 (-10f, 0f, 0f);
		sh.positionRight.transform.position = new Vector3 (10f, 0f, 0f);
		sel.SetActive (false);
	}

	// A hero's stat bag (Values_Manager_Script for that hero's level string): nine stats with their
	// "+" buttons, the confirm form, and the level-up show.
	static void BuildBag (GameObject hero, string title, string levelsKey)
	{
		GameObject bag = Obj (title + " Bag", hero);
		Values_Manager_Script v = Add<Values_Manager_Script> (bag);
		v.heroLevels = levelsKey;
		v.heroLevelTitle = Label ("Level Title", bag);
		v.teethCounter = Label ("Gems", bag);
		string[] stats = { "life", "attack", "deffense", "coins", "skill", "redR", "greenR", "blueR", "yellowR" };
		string[] where = { "lifes", "attack", "deffense", "coins", "skill", "redrunes", "greenrunes", "bluerunes", "yellowrunes" };
		string[] names = { "Life", "Attack", "Deffense", "Coins", "Skill", "Red Runes", "Green Runes", "Blue Runes", "Yellow Runes" };
		for (int i = 0; i < stats.Length; i++) {
			string w = where[i];
			SetField (v, stats[i] + "Value", Label (names[i], bag));
			SetField (v, stats[i] + "PlusButton", Btn (names[i] + " Plus", bag, () => v.AddPoint (w)));
		}
		GameObject form = Obj ("Add Point Form", bag);
		v.addPointForm = form;
		v.infoTextValue = Label ("Info Text", form);
		v.price = Label ("Price", form);
		v.doitButton = Btn ("Do It", form, v.AddPointConfirmed, "confirm").gameObject;
		Btn ("Cancel", form, () => form.SetActive (false), "cancel");
		string[] icons = { "icoLife", "icoAttack", "icoDeffense", "icoCoins", "icoSkill", "icoRedR", "icoGreenR", "icoBlueR", "icoYellowR" };
		foreach (string ico in icons)
			SetField (v, ico, Obj (ico, form));
		form.SetActive (false);
		GameObject up = Btn ("Level Up", bag, v.LevelUpEffectOff).gameObject;
		v.levelUp = up;
		v.levelUpAnim = Obj<SkeletonAnimation> ("Level Up Animation", up);
		v.barbarPortret = Obj ("Barbar Portrait", up);
		v.sorcererPortret = Obj ("Sorcerer Portrait", up);
		v.thiefPortret = Obj ("Thief Portrait", up);
		v.paladynPortret = Obj ("Paladin Portrait", up);
		v.heroLevelUpText = Label ("Level Up Text", up);
		up.SetActive (false);
	}

	// "Trophies Menu" (trophy_show): a button per boss, the place the trophy shows, and the 16
	// trophy prefabs (tag "trophy", Trophy_Script with its bossID; the inspector's base bonus 5,
	// the boss's bossNN key adds to it).
	static void BuildTrophies (Menu_Manager menu, GameObject canvas)
	{
		GameObject tm = Obj ("Trophies Menu", canvas);
		trophy_show show = Add<trophy_show> (tm);
		menu.trophiesMenu = tm;
		Btn ("Close Trophies", tm, menu.CloseTrophiesMenu, "close");
		show.placeForTrophy = Obj ("Place For Trophy", tm);
		show.trophyShowTable = Obj ("Trophy Show Table", tm);
		GameObject bonusButton = Prefab ("Bonus Button");
		Add<Button> (bonusButton);
		Label ("Bonus Text", bonusButton);
		GameObject stamp = Prefab<Image> ("Stamp").gameObject;
		GameObject gemIco = GemIcon ();
		for (int i = 1; i <= 16; i++) {
			int boss = i;
			string nn = i.ToString ("00");
			Btn ("Boss " + nn, tm, () => show.ShowBossTrophy (boss));
			GameObject t = Prefab ("Trophy Boss " + nn);
			t.tag = "trophy";
			Trophy_Script ts = Add<Trophy_Script> (t);
			ts.bossID = i;
			ts.bonus = 5;
			ts.container = Obj ("Container", t);
			ts.shadow = Obj ("Shadow", t);
			ts.canvasForButt = Obj ("Canvas For Button", t);
			ts.bonusButton = bonusButton;
			ts.stamp = stamp;
			ts.gemIco = gemIco;
			SetField (show, "trophyBoss" + nn, t);
		}
		tm.SetActive (false);
	}

	// A flying gem (EffectIcon with an amount Text).
	static GameObject GemIcon ()
	{
		GameObject gem = EffectIcon ("Gem Icon");
		Label ("Amount", gem);
		return gem;
	}

	// "Shop" (ShopManager): rank panels with buy buttons and store prices, donations, the saint
	// badge, restore purchases, and the gem bonus (ShopBonus_Script, 10 gems).
	static void BuildShop (Menu_Manager menu, GameObject canvas, IAPManager iap)
	{
		GameObject shop = Obj ("Shop", canvas);
		ShopManager sm = Add<ShopManager> (shop);
		menu.shopMenu = shop;
		Btn ("Close Shop", shop, menu.CloseShop, "close");
		sm.saint = Obj ("Saint", shop);
		Label ("Saint Count", sm.saint);
		sm.goodsManager = Obj ("Goods", shop);
		Add<ScrollRect> (sm.goodsManager);
		sm.topCanvas = Obj ("Top", shop);
		sm.topCText = Label ("Top Text", sm.topCanvas);
		sm.topCVillein = Obj ("Villein", sm.topCanvas);
		sm.topCCount = Obj ("Count", sm.topCanvas);
		sm.topCDuke = Obj ("Duke", sm.topCanvas);
		sm.topCKing = Obj ("King", sm.topCanvas);
		sm.infoCanvas = Obj ("Info", shop);
		sm.infoCText = Label ("Info Text", sm.infoCanvas);
		GameObject goods = sm.goodsManager;
		sm.be_countCanvas = Offer (goods, "Be Count", iap.BuyCount, LoadPrice_script.ItemType.Count);
		sm.be_dukeCanvas = Offer (goods, "Be Duke", iap.BuyDuke, LoadPrice_script.ItemType.Duke);
		sm.be_kingCanvas = Offer (goods, "Be King", iap.BuyKing, LoadPrice_script.ItemType.King);
		sm.countdukeCanvas = Offer (goods, "Count To Duke", iap.BuyCountDuke, LoadPrice_script.ItemType.CountToDuke);
		sm.countkingCanvas = Offer (goods, "Count To King", iap.BuyCountKing, LoadPrice_script.ItemType.CountToKing);
		sm.dukekingCanvas = Offer (goods, "Duke To King", iap.BuyDukeKing, LoadPrice_script.ItemType.DukeToKing);
		GameObject donate = Obj ("Donate", goods);
		sm.donateCanvas = donate;
		Offer (donate, "Donation 1", iap.BuyDonation1, LoadPrice_script.ItemType.Donate1);
		Offer (donate, "Donation 2", iap.BuyDonation2, LoadPrice_script.ItemType.Donate2);
		Offer (donate, "Donation 3", iap.BuyDonation3, LoadPrice_script.ItemType.Donate3);
		Offer (donate, "Donation 4", iap.BuyDonation4, LoadPrice_script.ItemType.Donate4);
		Btn ("Restore Purchases", shop, iap.RestorePurchases, "restore");
		iap.saintIco = sm.saint;

		ShopBonus_Script bonus = Obj<ShopBonus_Script> ("Shop Bonus", shop);
		bonus.bonusButton = Btn ("Shop Bonus Button", bonus.gameObject, () => bonus.AddTeethBonus (10)).gameObject;
		Label ("Shop Bonus Text", bonus.bonusButton).text = "+10";
		bonus.stamp = Prefab<Image> ("Shop Stamp").gameObject;
		bonus.gemIco = GemIcon ();
		shop.SetActive (false);
	}

	// One shop offer: a panel with its buy button and the store's price (LoadPrice_script).
	static GameObject Offer (GameObject parent, string name, UnityEngine.Events.UnityAction buy, LoadPrice_script.ItemType item)
	{
		GameObject panel = Obj (name, parent);
		Btn ("Buy " + name, panel, buy);
		Text price = Label (name + " Price", panel);
		Add<LoadPrice_script> (price.gameObject).itemType = item;
		return panel;
	}

	// "Options" (OptionsManager): a mark and a switch for each setting, and the reset of all progress.
	static void BuildOptions (Menu_Manager menu, GameObject canvas)
	{
		GameObject opt = Obj ("Options", canvas);
		OptionsManager om = Add<OptionsManager> (opt);
		menu.optionsMenu = opt;
		Btn ("Close Options", opt, menu.OptionsMenuOnOff, "close");
		string[] keys = { "MusicOn", "SoundsOn", "Tutorial", "GPGSLog" };
		string[] names = { "Music", "Sounds", "Tutorial", "GPGS" };
		string[] textIds = { "music", "sounds", "tutorial", "gpgs" };
		string[] fields = { "musicOn", "soundsOn", "tutorialOn", "gpgsiOn" };
		for (int i = 0; i < 4; i++) {
			string key = keys[i];
			Button sw = Btn (names[i] + " Switch", opt, () => om.SwitchOption (key));
			Label (names[i] + " Label", sw.gameObject, textIds[i]);
			SetField (om, fields[i], Obj (names[i] + " On", sw.gameObject));
		}
		Btn ("Reset All", opt, menu.ResetAll, "reset");
		opt.SetActive (false);
	}

	// "Load Form": continue or clear the saved run.
	static void BuildLoadForm (Menu_Manager menu, GameObject canvas)
	{
		GameObject form = Obj ("Load Form", canvas);
		menu.loadForm = form;
		Label ("Load Form Info", form, "loadform_info");
		Btn ("Continue", form, menu.ContinueAdventure, "continue");
		Btn ("Clear", form, menu.ClearAdventure, "clear");
		Btn ("Close Load Form", form, menu.TurnOffLoadForm, "close");
		form.SetActive (false);
	}

	// The deck view (Menu_Manager.cardsManagerUI): the 35 collection cards, the "Card Collection
	// Manager" with its card menu, and the "Infobox Menu" with a preview per card (tag "cardpreview").
	static void BuildCollection (Menu_Manager menu, GameObject canvas, Buttons_Manager bm)
	{
		GameObject deck = Obj ("Deck View", canvas);
		menu.cardsManagerUI = deck;
		Btn ("Back To Menu", deck, bm.ToMainMenu, "back");
		Card_Script[] cards = new Card_Script[35];
		for (int i = 1; i <= 35; i++)
			cards[i - 1] = Card (i, deck);

		CardCollectionManager cc = Obj<CardCollectionManager> ("Card Collection Manager", deck);
		GameObject cm = Obj ("Card Menu", deck);
		cc.cardMenu = cm;
		cc.cardNameText = Label ("Card Name", cm);
		cc.cardLevelText = Label ("Card Level", cm);
		cc.levelUpPriceText = Label ("Level Up Price", cm);
		cc.levelUpButton = Btn ("Level Up Card", cm, cc.LevelUpSelected, "levelup");
		Btn ("Close Card Menu", cm, cc.CloseCardMenu, "close");
		cm.SetActive (false);

		GameObject ib = Obj ("Infobox Menu", deck);
		Infobox info = Add<Infobox> (ib);
		cc.infoboxMenu = ib;
		for (int i = 1; i <= 35; i++) {
			GameObject p = Obj ("Preview " + CardNames[i - 1], ib, "cardpreview");
			CardPreview cp = Add<CardPreview> (p);
			cp.card = cards[i - 1];
			cp.priceText = Label ("Preview Price", p);
			SetField (info, "card" + CardNames[i - 1].Replace (" ", "") + "Preview", p);
			p.SetActive (false);
		}
		deck.SetActive (false);
	}

	// "Recruits Manager", the ten queue spots, the escape and start points, and ten recruits (tag "recruit").
	static void BuildRecruits ()
	{
		Obj<Recruits_Manager> ("Recruits Manager");
		for (int i = 1; i <= 10; i++)
			Obj ("Queue " + i.ToString ("00"));
		Obj ("Recruits Escape");
		Obj ("Recruits Start");
		for (int i = 1; i <= 10; i++) {
			GameObject r = Obj ("Recruit " + i.ToString ("00"), null, "recruit");
			Add<SkeletonAnimation> (r);
			Add<Recruit_Script> (r);
		}
	}
}
