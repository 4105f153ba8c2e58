/*
 * Plays the Initial and Menu scenes through typed commands (click, call, swipe, key, hold, wait),
 * then checks PlayerPrefs, which objects are active and label text. Each test starts from Boot or
 * NewSave, so it gets its own empty save folder in the shared engine state. Most tests also check
 * that the engine log holds no caught script exceptions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Initial and Menu scenes, each test played through typed commands.</summary>
public class MenuSceneTests
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so false means the object is hidden or absent; names
	/// with slashes are looked up as paths.
	/// </summary>
	static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Throws if the object is missing or has no Text component, which fails the test at that call.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	// A first start with the tutorial already done, so Play opens the hero list.
	static void BootWithoutTutorial()
	{
		Harness.Boot();
		// Set after Boot, while the Menu is already up, so the value is in place by the time Play
		// is clicked.
		PlayerPrefs.SetInt("Tutorial", 0);
	}

	[Fact]
	public void FirstStartSeedsTheSave_SecondStartKeepsIt()
	{
		Harness.NewSave();
		// Calls Commands.Start directly, not Restart, so the Loading Screen can be checked before
		// the Menu replaces it.
		Commands.Start();
		EngineHost.Run(1f);
		Assert.True(Active("Loading Screen"));
		// The loader waits 2 s, then shows the scene's load progress.
		for (int i = 0; i < 150 && Text("Progress Text") == ""; i++)
			EngineHost.Frame();
		// The loop allows up to 150 frames for the progress text to be filled, and the text must
		// then end in a percent sign.
		Assert.EndsWith("%", Text("Progress Text"));
		Harness.RunUntilScene("Menu");
		// The prefs command dumps the saved keys as name=value, and the checks below pin the
		// values that a first start writes.
		string prefs = Harness.Run("prefs");
		Assert.Contains("gems=100", prefs);
		Assert.Contains("barbarLevels=>10010000", prefs);
		Assert.Contains("cardsDeck1=123456789:;<=>?@0000000000000000000", prefs);
		Assert.Contains("ResetGame=10", prefs);

		// The changed gems value must still be 555 after a restart on the same folder, so the
		// second start does not write the seed values again.
		PlayerPrefs.SetInt("gems", 555);
		Harness.Restart();
		Assert.Equal(555, PlayerPrefs.GetInt("gems"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void LabelsShowText()
	{
		BootWithoutTutorial();
		string shown = Harness.Run("show");
		Assert.Contains("Play/Play Label: Play", shown);
		Assert.Contains("Options Button/Options Button Label: Options", shown);
		Harness.Run("click Play");
		shown = Harness.Run("show Select Hero");
		Assert.Contains("Thief Level: Level 1", shown);
		// The life label is localised, so its translation is mapped back to "Life" before the
		// comparison.
		Assert.Contains("Thief Bag/Life: 10 Life", shown.Replace(I18n.Fields["valueLife"], "Life"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void MusicAndSoundsFollowTheSettings()
	{
		Harness.Boot();
		Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
		Harness.Run("click Options Button");
		Harness.Run("click Music Switch");
		Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
		// Sounds Switch only writes its key, so the sound side is checked after the restart, where
		// a Trophies click leaves SoundsFX with no clip.
		Harness.Run("click Sounds Switch");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundsOn"));
		Harness.Restart();
		Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
		Harness.Run("click Trophies Button");
		Assert.Null(GameObject.Find("SoundsFX").GetComponent<AudioSource>().clip);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void FullDeckStartsTheGame()
	{
		BootWithoutTutorial();
		Harness.Run("click Play");
		// The label shows the deck size against the 15 needed, here 16, and it is green because
		// the deck is large enough to start.
		Assert.Equal("16/15", Text("Thief Cards"));
		Assert.Equal(Color.green, GameObject.Find("Thief Cards").GetComponent<Text>().color);
		Assert.Empty(Harness.Errors());
		Harness.Run("click Button Thief");
		Assert.Equal("thief", PlayerPrefs.GetString("hero"));
		Assert.Equal("dng001", PlayerPrefs.GetString("Dungeon"));
		// The Game scene's own tests are GameSceneTests'; here the run only has to start.
		Harness.RunUntilScene("Game");
	}

	[Fact]
	public void SmallDeckIsRefused()
	{
		BootWithoutTutorial();
		// A shorter deck string for slot 2, which the Thief label then counts as 14 of 15.
		PlayerPrefs.SetString("cardsDeck2", "123456789:;<=>00000000000000000000");
		Harness.Run("click Play");
		Assert.Equal("14/15", Text("Thief Cards"));
		Assert.Equal(Color.red, GameObject.Find("Thief Cards").GetComponent<Text>().color);
		Harness.Run("click Button Thief");
		// Refusal plays the incorrect01 clip and floats a red -1, and five seconds later the scene
		// is still Menu.
		Assert.Equal("incorrect01", GameObject.Find("SoundsFX").GetComponent<AudioSource>().clip.name);
		GameObject red = GameObject.Find("Float Small Text(Clone)");
		Assert.NotNull(red);
		Assert.Equal("-1", red.GetComponent<Text>().text);
		Assert.Equal(Color.red, red.GetComponent<Text>().color);
		Harness.Run("wait 5");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void SwipeChoosesTheNextHero()
	{
		BootWithoutTutorial();
		Harness.Run("click Play");
		Harness.Run("click Right Arrow");
		Harness.Run("wait 2");
		// After the 2 s slide, Right Arrow has set SelectedHero to 2; the two swipe commands
		// together then move it on to 3.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedHero"));
		Assert.True(Active("Button Sorcerer"));
		Assert.False(Active("Button Thief"));
		Harness.Run("swipe 400 250");
		Harness.Run("swipe 400 100");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedHero"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void UpgradeIsPaid_ThenRefusedWhenGemsAreShort()
	{
		BootWithoutTutorial();
		Harness.Run("click Play");
		Harness.Run("click Life Plus");
		Assert.True(Active("Do It"));
		Harness.Run("click Do It");
		Harness.Run("wait 1");
		// The upgrade costs all 100 gems a first start gives, leaving 0, and both level labels
		// move to level 2.
		Assert.Equal(0, PlayerPrefs.GetInt("gems"));
		Assert.Equal(";10010000", PlayerPrefs.GetString("thiefLevels"));
		Assert.Equal(I18n.Fields["valueLevel"] + " 2", Text("Level Title"));
		Assert.Equal(I18n.Fields["valueLevel"] + " 2", Text("Thief Level"));
		Harness.Run("click Level Up");
		Assert.False(Active("Level Up"));

		// With 0 gems, Attack Plus is not interactable. Calling AddPoint directly still opens the
		// form, but without Do It, and thiefLevels stays unchanged.
		Assert.Contains("not interactable", Harness.Run("click Attack Plus"));
		Harness.Run("call Thief Bag Values_Manager_Script.AddPoint attack");
		Assert.True(Active("Add Point Form"));
		Assert.False(Active("Do It"));
		Assert.Equal(";10010000", PlayerPrefs.GetString("thiefLevels"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TutorialEndReturnsToTheHeroList()
	{
		// Plain Boot is used here, not BootWithoutTutorial, so Play goes to the Tutorial scene
		// instead of the hero list.
		Harness.Boot();
		Harness.Run("click Play");
		Harness.RunUntilScene("Tutorial");
		Harness.Run("click Finish Tutorial");
		Harness.RunUntilScene("Menu");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal("no", PlayerPrefs.GetString("TutorialDone"));
		Assert.True(Active("Select Hero"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void ContinueOrClearASavedRun()
	{
		BootWithoutTutorial();
		// A nonzero saveContinue makes Play open the Load Form before the hero list; gemsSave is
		// the value Continue restores.
		PlayerPrefs.SetInt("saveContinue", 3);
		PlayerPrefs.SetInt("gemsSave", 40);
		Harness.Run("click Play");
		Assert.True(Active("Load Form"));
		Harness.Run("click Close Load Form");
		Assert.False(Active("Load Form"));
		Harness.Run("click Play");
		Harness.Run("click Clear");
		// After Clear, saveContinue is 0 and RoomMaximum holds the 3 that saveContinue had.
		Assert.Equal(0, PlayerPrefs.GetInt("saveContinue"));
		Assert.Equal(3, PlayerPrefs.GetInt("RoomMaximum"));
		Assert.True(Active("Select Hero"));

		// The marker is set again so that Play shows the Load Form a second time. Continue then
		// copies gemsSave, 40, into gems and sets cardsColl1 before the Game scene loads.
		PlayerPrefs.SetInt("saveContinue", 3);
		Harness.Run("click Close Heroes");
		Harness.Run("click Play");
		Assert.Empty(Harness.Errors());
		Harness.Run("click Continue");
		Assert.Equal(40, PlayerPrefs.GetInt("gems"));
		Assert.Equal("11111111111111111110000000000000000", PlayerPrefs.GetString("cardsColl1"));
		Harness.RunUntilScene("Game");
	}

	[Fact]
	public void TrophyBonusIsClaimed()
	{
		Harness.Boot();
		// With boss01 holding 3, the trophy offers +8. Claiming it takes gems from 100 to 108,
		// turns the first bosses digit from 2 to 3 and resets boss01 to 0.
		PlayerPrefs.SetString("bosses", "2000000000000000");
		PlayerPrefs.SetInt("boss01", 3);
		Harness.Run("click Trophies Button");
		Harness.Run("click Boss 01");
		Assert.True(Active("Trophy Boss 01(Clone)"));
		Assert.Equal("+8", Text("Bonus Text"));
		Harness.Run("click Bonus Button(Clone)");
		Harness.Run("wait 3");
		Assert.Equal(108, PlayerPrefs.GetInt("gems"));
		Assert.Equal("3000000000000000", PlayerPrefs.GetString("bosses"));
		Assert.Equal(0, PlayerPrefs.GetInt("boss01"));
		Assert.Equal("108", Text("Gems Counter"));
		Assert.False(Active("Bonus Button(Clone)"));
		// Selecting another boss removes the first trophy popup and its Container.
		Harness.Run("click Boss 02");
		Assert.False(Active("Trophy Boss 01(Clone)"));
		Assert.False(Active("Container"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void ShopPurchasesAreGatedByTheStore()
	{
		Harness.Boot();
		Harness.Run("click Options Button");
		Harness.Run("call Options OptionsManager.SwitchOption Noble");
		Harness.Run("call Options OptionsManager.SwitchOption Donated");
		Harness.Run("click Close Options");
		// The finally block resets the static PayForTests flag, so later tests again get a store
		// that fails purchases.
		try
		{
			Harness.Run("click Shop Button");
			Assert.Equal(StoreStandIn.Price, Text("Be Count Price"));
			Assert.Equal(I18n.Fields["goods_top"], Text("Top Text"));
			string said = Harness.Run("click Buy Be Count");
			Assert.Contains("OnPurchaseFailed", said);
			Assert.Equal(0, PlayerPrefs.GetInt("Noble"));

			StoreStandIn.PayForTests = true;
			Harness.Run("click Buy Be Count");
			// Once paid, Noble is 1, the shop swaps Be Count for Count To Duke and the top text
			// changes to the count variant.
			Assert.Equal(1, PlayerPrefs.GetInt("Noble"));
			Assert.True(Active("Count To Duke"));
			Assert.False(Active("Be Count"));
			Assert.Equal(I18n.Fields["goods_top_count"], Text("Top Text"));
			Harness.Run("click Buy Donation 2");
			Assert.Equal(2, PlayerPrefs.GetInt("Donated"));
			Assert.Equal("2", Text("Saint Count"));
		}
		finally
		{
			StoreStandIn.PayForTests = false;
		}
		Assert.Contains("RestorePurchases", Harness.Run("click Restore Purchases"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void ShopGemBonus()
	{
		Harness.Boot();
		Harness.Run("click Shop Button");
		Harness.Run("click Shop Bonus Button");
		// The bonus adds 10 to the 100 starting gems and hides its button; the gem icon it spawns
		// is gone after 3 s.
		Assert.Equal(110, PlayerPrefs.GetInt("gems"));
		Assert.False(Active("Shop Bonus Button"));
		Assert.True(Active("Shop Stamp(Clone)"));
		Assert.True(Active("Gem Icon(Clone)"));
		Harness.Run("wait 3");
		Assert.False(Active("Gem Icon(Clone)"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void OptionsSwitchTheirKeys()
	{
		Harness.Boot();
		Harness.Run("click Options Button");
		// On a fresh save, Music and Tutorial show as on and GPGS as off; each Switch flips both
		// its key and its On marker.
		Assert.True(Active("Music On"));
		Assert.True(Active("Tutorial On"));
		Assert.False(Active("GPGS On"));
		Harness.Run("click Tutorial Switch");
		Harness.Run("click GPGS Switch");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("GPGSLog"));
		Assert.False(Active("Tutorial On"));
		Assert.True(Active("GPGS On"));
		Harness.Run("click Close Options");
		// With the tutorial off, the Menu's tutorial block is hidden once Options close.
		Assert.False(Active("Tutorial Button Block"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void ResetAllKeepsNobleAndDonated()
	{
		Harness.Boot();
		PlayerPrefs.SetInt("Noble", 2);
		PlayerPrefs.SetInt("Donated", 3);
		PlayerPrefs.SetInt("gems", 7);
		PlayerPrefs.SetString("thiefLevels", ";10010000");
		Harness.Run("click Options Button");
		Harness.Run("click Reset All");
		Harness.RunUntilScene("Menu");
		// Reset All reloads the Menu with gems back at 100 and thiefLevels back at its seed value,
		// while Noble and Donated keep the values set above.
		Assert.Equal(100, PlayerPrefs.GetInt("gems"));
		Assert.Equal(":10010000", PlayerPrefs.GetString("thiefLevels"));
		Assert.Equal(2, PlayerPrefs.GetInt("Noble"));
		Assert.Equal(3, PlayerPrefs.GetInt("Donated"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void BackKeyClosesTheDeckView_ThenQuits()
	{
		Harness.Boot();
		Harness.Run("click Cards Button");
		Assert.True(Active("Deck View"));
		// Held for a few frames, the key acts once.
		Harness.Run("key escape 3");
		Assert.False(Active("Deck View"));
		Assert.True(Active("Main Menu"));
		// The first escape only closes the Deck View; a second escape at the Main Menu requests
		// quit.
		Assert.False(EngineHost.QuitRequested);
		Harness.Run("key escape");
		Assert.True(EngineHost.QuitRequested);

		// A second boot tries the Exit Button on a Menu of its own.
		Harness.Boot();
		Harness.Run("click Exit Button");
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void CardCollection()
	{
		Harness.Boot();
		// The second entry of the collection is raised to 2, so ATTACK's menu shows the
		// card002name2level text.
		PlayerPrefs.SetString("cardsColl1", "12111111111111111110000000000000000");
		Harness.Run("click Cards Button");
		Assert.NotNull(GameObject.Find("Card ATTACK/Card Level 1(Clone)"));
		Harness.Run("click Card ATTACK");
		Assert.True(Active("Card Menu"));
		Assert.Equal(I18n.Fields["card002name2level"], Text("Card Name"));
		Assert.True(Active("Preview ATTACK"));
		Assert.False(string.IsNullOrEmpty(GameObject.Find("Preview ATTACK/Preview Price").GetComponent<Text>().text));
		// Holding SWAP swaps the preview and shows card023's level-1 name.
		Harness.Run("hold Card SWAP 1");
		Assert.True(Active("Preview SWAP"));
		Assert.False(Active("Preview ATTACK"));
		Assert.Equal(I18n.Fields["card023name1level"], Text("Card Name"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void MapScene()
	{
		Harness.Boot();
		Harness.Run("click Map Button");
		Harness.RunUntilScene("Map");
		Harness.Run("click Base Button");
		Assert.True(Active("Base UI"));
		// Each escape backs out one layer: from Base UI to Map UI, then from the Map to the Menu.
		Harness.Run("key escape");
		Assert.True(Active("Map UI"));
		Harness.Run("key escape");
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Harness.Run("click Map Button");
		Harness.RunUntilScene("Map");
		Assert.Empty(Harness.Errors());
		// Picking a dungeon stores its id and enters Game within the same command, with no wait.
		Harness.Run("click Dungeon 2");
		Assert.Equal("dng002", PlayerPrefs.GetString("Dungeon"));
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AmbientMenuRunsWithoutFaults()
	{
		Harness.Boot();
		Harness.Run("wait 30");
		// After 30 s of idle menu, exactly 10 objects tagged recruit exist.
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("recruit").Length);
		// With the last bosses entry set, the next start shows the left portal, and tapping it
		// shows the under-construction text.
		PlayerPrefs.SetString("bosses", "0000000000000002");
		Harness.Restart();
		Assert.True(Active("Portal Left Discovered"));
		Harness.Run("click Portal Left Discovered");
		Assert.Equal(I18n.Fields["underconstruct"], Text("Float Info Text 3(Clone)"));
		Harness.Run("wait 30");
		Assert.Empty(Harness.Errors());
	}
}
