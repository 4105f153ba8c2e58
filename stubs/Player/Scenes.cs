// The Unity player's scene files: builds each scene the code loads by name, then fills empty fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine.Unity;

public partial class Scenes
{
	// Every object the builders made for the scene being built (roots and children), scene order.
	static List<GameObject> built = new List<GameObject> ();
	// Full-screen buttons that, while active, take every tap meant for what lies under their canvas.
	public static readonly List<GameObject> Blockers = new List<GameObject> ();

	// Sets the engine's scene builder to Build.
	public static void Register ()
	{
		EngineHost.SceneBuilder = Build;
	}

	// Builds the named scene, then gives empty serialized fields their blank placeholders.
	public static void Build (string name)
	{
		built.Clear ();
		Blockers.Clear ();
		cardParts = null;
		switch (name) {
		case "Initial": BuildInitial (); break;
		case "Menu": BuildMenu (); break;
		case "Tutorial": BuildTutorial (); break;
		case "Map": BuildMap (); break;
		case "Game": BuildGame (); break;
		default: Console.WriteLine ("Player: scene \"" + name + "\" is not built"); break;
		}
		FillPlaceholders ();
	}

	// A new object named `name`, under `parent` when given, with `tag` when given.
	static GameObject Obj (string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		if (tag != null)
			go.tag = tag;
		built.Add (go);
		return go;
	}

	// Adds a T to go (during loading its Awake waits until the scene is built).
	static T Add<T> (GameObject go) where T : Component
	{
		return go.AddComponent<T> ();
	}

	// A new object carrying a T; returns the T.
	static T Obj<T> (string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Add<T> (Obj (name, parent, tag));
	}

	// A prefab asset named `name` (no lifecycle, invisible to Find); its components get placeholders too.
	static GameObject Prefab (string name)
	{
		GameObject go = EngineHost.NewPrefab (name);
		built.Add (go);
		return go;
	}

	// A prefab carrying a T; returns the T.
	static T Prefab<T> (string name) where T : Component
	{
		return Add<T> (Prefab (name));
	}

	// A new object with a Button whose onClick runs `onClick` (as an inspector-wired listener).
	static Button Btn (string name, GameObject parent, UnityAction onClick)
	{
		Button b = Obj<Button> (name, parent);
		if (onClick != null)
			b.onClick.AddListener (onClick);
		return b;
	}

	// A button as above with a label child showing I18n.Fields[textId].
	static Button Btn (string name, GameObject parent, UnityAction onClick, string textId)
	{
		Button b = Btn (name, parent, onClick);
		Label (name + " Label", b.gameObject, textId);
		return b;
	}

	// A new object with a Text; with a key, an I18nTextTranslator that shows I18n.Fields[key].
	static Text Label (string name, GameObject parent, string textId = null)
	{
		Text t = Obj<Text> (name, parent);
		if (textId != null)
			Add<I18nTextTranslator> (t.gameObject).TextId = textId;
		return t;
	}

	// Sets a field by name (builders wire sets of fields that differ only by name).
	static void SetField (object target, string field, object value)
	{
		FieldInfo f = target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null)
			throw new ArgumentException (target.GetType ().Name + " has no field " + field);
		f.SetValue (target, value);
	}

	// The 35 cards in cardID order (Cards_Manager.allCards, Infobox previews); objects are "Card " + name.
	static readonly string[] CardNames = {
		"BASE", "ATTACK", "FIREBALL", "MAGIC SHIELD", "MAGNET", "DETECTION", "SLEEP", "REGENERATION",
		"VAMPIRISE", "MERCENARY", "COINSUP", "REFLECTION", "TPCHANGE", "BOSSATTACK", "BOSSDEFF",
		"BARBAR01", "THIEF01", "SORCERER01", "PALADIN01", "POISONSTAB", "DEADARM", "PARALYZE", "SWAP",
		"EVILBLOOD", "MERCENARYPLUS", "NIGHTSHADOW", "CARDSHRED", "MAXLIFEUP", "MINIONFATALKILL",
		"WENDIGO", "BACKUP", "FAIRPLAY", "HEALINGSPREE", "BALANCE", "GODMODE"
	};

	static Dictionary<string, GameObject> cardParts;

	// A card "Card NAME" (cardID = id; 1..35 as CardNames, or any id with an explicit name): Image,
	// Button, Card_Script and the prefabs Card_Script copies (level frames, price tags, the anvil).
	// A prefab when parent is null. The part prefabs are shared per scene.
	static Card_Script Card (int id, GameObject parent, string name = null)
	{
		if (name == null)
			name = "Card " + CardNames[id - 1];
		GameObject go = parent == null ? Prefab (name) : Obj (name, parent);
		Add<Image> (go);
		Add<Button> (go);
		Card_Script c = Add<Card_Script> (go);
		c.cardID = id;
		// The level-0 play prices Card_Script.SetPriceByLevel gives (the only ones the code fixes).
		if (name == "Card BASE")
			c.priceCoins = 40;
		else if (name == "Card TPCHANGE")
			c.priceCoins = 5;
		if (cardParts == null)
			cardParts = CardParts ();
		c.cardLevel1 = cardParts["Card Level 1"];
		c.cardLevel2 = cardParts["Card Level 2"];
		c.cardLevel3 = cardParts["Card Level 3"];
		c.goGemPrice = cardParts["Gem Price"];
		c.goCoinsPrice = cardParts["Coins Price"];
		c.goRedPrice = cardParts["Red Price"];
		c.goYellowPrice = cardParts["Yellow Price"];
		c.goBluePrice = cardParts["Blue Price"];
		c.goGreenPrice = cardParts["Green Price"];
		c.fireworks01 = cardParts["Anvil"];
		return c;
	}

	static Dictionary<string, GameObject> CardParts ()
	{
		Dictionary<string, GameObject> d = new Dictionary<string, GameObject> ();
		for (int i = 1; i <= 3; i++) {
			GameObject frame = Prefab ("Card Level " + i);
			frame.tag = "cardlevel";
			d["Card Level " + i] = frame;
		}
		foreach (string kind in new string[] { "Gem", "Coins", "Red", "Yellow", "Blue", "Green" }) {
			GameObject price = Prefab (kind + " Price");
			price.tag = "cardlevel";
			Label ("Amount", price);
			d[kind + " Price"] = price;
		}
		// The anvil that levels a card up: its animation, the card's new name, and a canvas for the card.
		GameObject anvil = Prefab ("Anvil");
		Add<Canvas> (anvil);
		Obj<SkeletonAnimation> ("Anvil Animation", anvil);
		Obj<Text> ("Card Name", anvil);
		Obj<Canvas> ("CanvasForCard", anvil);
		d["Anvil"] = anvil;
		return d;
	}

	// "Battlefield Info Manager" with BattlefieldInfoManager: its floating-text prefabs (Text plus
	// the script that floats and fades them) and the canvas they go to.
	static void InfoManager (GameObject canvas)
	{
		BattlefieldInfoManager m = Obj<BattlefieldInfoManager> ("Battlefield Info Manager");
		m.floatInfoText = FloatText<InfoText01> ("Float Info Text");
		m.floatInfoText2 = FloatText<InfoText01> ("Float Info Text 2");
		m.floatInfoText3 = FloatText<InfoText01> ("Float Info Text 3");
		m.floatInfoText4 = FloatText<InfoText01> ("Float Info Text 4");
		m.floatSmallText = FloatText<InfoText01> ("Float Small Text");
		m.floatSmallTextRed = FloatText<InfoText01> ("Float Small Text Red");
		m.floatBigText = FloatText<InfoText01> ("Float Big Text");
		m.topRowMinusText = FloatText<TopRowMinusText> ("Top Row Minus Text");
		m.topRowInfoText = FloatText<TopRowInfoText> ("Top Row Info Text");
		// Floating texts are parented to the canvas's RectTransform.
		m.canvasTransform = canvas.GetComponent<RectTransform> ();
	}

	// A floating text prefab; InfoText01 shows its text for one second, then fades (its own defaults otherwise).
	static GameObject FloatText<T> (string name) where T : MonoBehaviour
	{
		GameObject go = Prefab (name);
		Add<Text> (go);
		InfoText01 info = Add<T> (go) as InfoText01;
		if (info != null)
			info.timeToFade = 1f;
		return go;
	}

	// Every component of a Game-assembly type on the objects just built (the scene's roots and the
	// builders' prefabs, with their children) gets, for each null public or
	// [SerializeField] instance field of type GameObject or a Stubs-assembly component, a blank child
	// named after the field carrying that component. Arrays are left to the builders.
	public static void FillPlaceholders ()
	{
		Assembly stubs = typeof (GameObject).Assembly;
		List<GameObject> all = new List<GameObject> ();
		HashSet<GameObject> seen = new HashSet<GameObject> ();
		foreach (GameObject go in SceneManager.GetActiveScene ().GetRootGameObjects ())
			Collect (go, all, seen);
		foreach (GameObject go in built)
			Collect (go, all, seen);
		built.Clear ();
		foreach (GameObject go in all) {
			foreach (Component c in go.GetComponents<Component> ()) {
				if (c == null || c.GetType ().Assembly == stubs)
					continue;
				for (Type t = c.GetType (); t != null && t.Assembly != stubs; t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField> () == null)
							continue;
						Type ft = f.FieldType;
						bool isGo = ft == typeof (GameObject);
						bool isComp = typeof (Component).IsAssignableFrom (ft) && ft.Assembly == stubs && !ft.IsAbstract;
						if (!isGo && !isComp)
							continue;
						UnityEngine.Object v = f.GetValue (c) as UnityEngine.Object;
						if (v != null)
							continue;
						GameObject ph = new GameObject (f.Name);
						ph.transform.SetParent (go.transform);
						if (isGo)
							f.SetValue (c, ph);
						else if (ft == typeof (Transform))
							f.SetValue (c, ph.transform);
						else
							f.SetValue (c, ph.AddComponent (ft));
					}
				}
			}
		}
	}

	static void Collect (GameObject go, List<GameObject> all, HashSet<GameObject> seen)
	{
		if (go == null || !seen.Add (go))
			return;
		all.Add (go);
		Transform tr = go.transform;
		for (int i = 0; i < tr.childCount; i++)
			Collect (tr.GetChild (i).gameObject, all, seen);
	}
}
