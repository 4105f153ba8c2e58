/*
 * Prepares persistent PlayerPrefs data when its scene starts, then hands control to the menu
 * scene. Start first wipes every stored key when the ResetGame marker is below 10. It then writes
 * a default value only for keys that are absent, so existing progress survives later launches.
 * Both a set of save-prefixed keys and an unprefixed set are seeded, several with identical
 * defaults. Because all defaults are written before the scene change, the Menu scene and later
 * scenes find a value for any of these keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Initial_Manager : MonoBehaviour {

	/// <summary>
	/// Runs once when this component starts and does everything in sequence; LoadScene is the last
	/// step, so every key is in place before the menu opens.
	/// </summary>
	void Start () {
		int resetValue = PlayerPrefs.GetInt ("ResetGame", 0);
		// GetInt returns 0 for a missing key, so a fresh install takes this branch. For example, a
		// store with no ResetGame key reads 0, and 0 < 10, so everything is deleted and ResetGame
		// becomes 10; the next launch reads 10 and skips the wipe. DeleteAll has to come before
		// the HasKey checks below, since running it afterwards would erase the defaults they
		// wrote.
		if (PlayerPrefs.GetInt ("ResetGame") < 10) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt ("ResetGame", 10);
		}
		// Written on every start regardless of its stored value, unlike the guarded keys that
		// follow.
		PlayerPrefs.SetInt ("Launch", 1);
		// Each HasKey guard makes the default a one-time value: a key that already exists is left
		// untouched, even when it holds 0 or was stored with a different type.
		if (!PlayerPrefs.HasKey("Noble")) PlayerPrefs.SetInt ("Noble", 0);
        if (!PlayerPrefs.HasKey("Donated")) PlayerPrefs.SetInt("Donated", 0);
        //Casual States
        if (!PlayerPrefs.HasKey("boss01")) PlayerPrefs.SetInt("boss01", 0);
        if (!PlayerPrefs.HasKey("boss02")) PlayerPrefs.SetInt("boss02", 0);
        if (!PlayerPrefs.HasKey("boss03")) PlayerPrefs.SetInt("boss03", 0);
        if (!PlayerPrefs.HasKey("boss04")) PlayerPrefs.SetInt("boss04", 0);
        if (!PlayerPrefs.HasKey("boss05")) PlayerPrefs.SetInt("boss05", 0);
        if (!PlayerPrefs.HasKey("boss06")) PlayerPrefs.SetInt("boss06", 0);
        if (!PlayerPrefs.HasKey("boss07")) PlayerPrefs.SetInt("boss07", 0);
        if (!PlayerPrefs.HasKey("boss08")) PlayerPrefs.SetInt("boss08", 0);
        if (!PlayerPrefs.HasKey("boss09")) PlayerPrefs.SetInt("boss09", 0);
        if (!PlayerPrefs.HasKey("boss10")) PlayerPrefs.SetInt("boss10", 0);
        if (!PlayerPrefs.HasKey("boss11")) PlayerPrefs.SetInt("boss11", 0);
        if (!PlayerPrefs.HasKey("boss12")) PlayerPrefs.SetInt("boss12", 0);
        if (!PlayerPrefs.HasKey("boss13")) PlayerPrefs.SetInt("boss13", 0);
        if (!PlayerPrefs.HasKey("boss14")) PlayerPrefs.SetInt("boss14", 0);
        if (!PlayerPrefs.HasKey("boss15")) PlayerPrefs.SetInt("boss15", 0);
        if (!PlayerPrefs.HasKey("boss16")) PlayerPrefs.SetInt("boss16", 0);
		//Adventure levels
		if (!PlayerPrefs.HasKey("totalScore")) PlayerPrefs.SetInt("totalScore", 0);
		// The four hero level defaults are identical except for their first character.
		if (!PlayerPrefs.HasKey("barbarLevels")) PlayerPrefs.SetString("barbarLevels", ">10010000");
		if (!PlayerPrefs.HasKey("sorcererLevels")) PlayerPrefs.SetString("sorcererLevels", "810010000");
		if (!PlayerPrefs.HasKey("thiefLevels")) PlayerPrefs.SetString("thiefLevels", ":10010000");
		if (!PlayerPrefs.HasKey("paladynLevels")) PlayerPrefs.SetString("paladynLevels", "<10010000");
		//Normal Dungeon
		if (!PlayerPrefs.HasKey("saveContinue")) PlayerPrefs.SetInt("saveContinue", 0);
		if (!PlayerPrefs.HasKey("gemsSave")) PlayerPrefs.SetInt("gemsSave", 0);
		// cardsCollSave and cardsColl1 get the same default string, as do savedng001–005 and
		// dng001–005 with "////", and usedTunnels and tunnels01 with "00000". Each key is still
		// checked on its own, so an existing key does not stop its partner from being created.
		if (!PlayerPrefs.HasKey("cardsCollSave")) PlayerPrefs.SetString("cardsCollSave", "11111111111111111110000000000000000");
		if (!PlayerPrefs.HasKey("savedng001")) PlayerPrefs.SetString("savedng001", "////");
		if (!PlayerPrefs.HasKey("savedng002")) PlayerPrefs.SetString("savedng002", "////");
		if (!PlayerPrefs.HasKey("savedng003")) PlayerPrefs.SetString("savedng003", "////");
		if (!PlayerPrefs.HasKey("savedng004")) PlayerPrefs.SetString("savedng004", "////");
		if (!PlayerPrefs.HasKey("savedng005")) PlayerPrefs.SetString("savedng005", "////");
		if (!PlayerPrefs.HasKey("saveRoom")) PlayerPrefs.SetInt("saveRoom", 0);
		if (!PlayerPrefs.HasKey("usedTunnels")) PlayerPrefs.SetString("usedTunnels", "00000");
		if (!PlayerPrefs.HasKey("saveCoins")) PlayerPrefs.SetInt("saveCoins", 0);
		if (!PlayerPrefs.HasKey("saveRed")) PlayerPrefs.SetInt("saveRed", 0);
		if (!PlayerPrefs.HasKey("saveGreen")) PlayerPrefs.SetInt("saveGreen", 0);
		if (!PlayerPrefs.HasKey("saveBlue")) PlayerPrefs.SetInt("saveBlue", 0);
		if (!PlayerPrefs.HasKey("saveYellow")) PlayerPrefs.SetInt("saveYellow", 0);
		if (!PlayerPrefs.HasKey("HeroType")) PlayerPrefs.SetString ("HeroType", "barbar");
		if (!PlayerPrefs.HasKey("saveHeroLife")) PlayerPrefs.SetInt("saveHeroLife", 0);
		if (!PlayerPrefs.HasKey ("saveHeroMaxLife")) PlayerPrefs.SetInt ("saveHeroMaxLife", 0);
		if (!PlayerPrefs.HasKey("saveHeroAttack")) PlayerPrefs.SetInt("saveHeroAttack", 0);
		if (!PlayerPrefs.HasKey("saveHeroDeffense")) PlayerPrefs.SetInt("saveHeroDeffense", 0);
		if (!PlayerPrefs.HasKey ("saveHeroPosion")) PlayerPrefs.SetInt ("saveHeroPosion", 0);
		if (!PlayerPrefs.HasKey ("saveHeroParalyse")) PlayerPrefs.SetInt ("saveHeroParalyse", 0);
		if (!PlayerPrefs.HasKey ("saveHeroReflection")) PlayerPrefs.SetInt ("saveHeroReflection", 0);
		if (!PlayerPrefs.HasKey ("saveHeroHealing")) PlayerPrefs.SetInt ("saveHeroHealing", 0);
		if (!PlayerPrefs.HasKey ("saveMercsLife")) PlayerPrefs.SetInt ("saveMercsLife", 0);
		if (!PlayerPrefs.HasKey ("saveMercsMaxLife")) PlayerPrefs.SetInt ("saveMercsMaxLife", 0);		
		if (!PlayerPrefs.HasKey ("saveMercsAttack")) PlayerPrefs.SetInt ("saveMercsAttack", 0);
		if (!PlayerPrefs.HasKey ("saveMercsDeffense")) PlayerPrefs.SetInt ("saveMercsDeffense", 0);
		if (!PlayerPrefs.HasKey ("saveBossLife")) PlayerPrefs.SetInt ("saveBossLife", 0);
		if (!PlayerPrefs.HasKey ("saveBossAttack")) PlayerPrefs.SetInt ("saveBossAttack", 0);
		if (!PlayerPrefs.HasKey ("saveBossDeffense")) PlayerPrefs.SetInt ("saveBossDeffense", 0);
		if (!PlayerPrefs.HasKey ("saveBossLifeBonus")) PlayerPrefs.SetInt ("saveBossLifeBonus", 0);
		if (!PlayerPrefs.HasKey ("saveBossAttackBonus")) PlayerPrefs.SetInt ("saveBossAttackBonus", 0);
		if (!PlayerPrefs.HasKey ("saveBossDeffenseBonus")) PlayerPrefs.SetInt ("saveBossDeffenseBonus", 0);
		//Statistics
		if (!PlayerPrefs.HasKey("savecoinsRecord")) PlayerPrefs.SetInt("savecoinsRecord", 0);
		if (!PlayerPrefs.HasKey("saveteethRecord")) PlayerPrefs.SetInt("saveteethRecord", 0);
		if (!PlayerPrefs.HasKey("savetilesRecord")) PlayerPrefs.SetInt("savetilesRecord", 0);
		if (!PlayerPrefs.HasKey("savekillsRecord")) PlayerPrefs.SetInt("savekillsRecord", 0);
		if (!PlayerPrefs.HasKey("saveroomsRecord")) PlayerPrefs.SetInt("saveroomsRecord", 0);
		if (!PlayerPrefs.HasKey("savelootRecord")) PlayerPrefs.SetInt("savelootRecord", 0);
		if (!PlayerPrefs.HasKey("savelostlifesRecord")) PlayerPrefs.SetInt("savelostlifesRecord", 0);
		if (!PlayerPrefs.HasKey("savedamageRecord")) PlayerPrefs.SetInt("savedamageRecord", 0);
		//Options
		if (!PlayerPrefs.HasKey("MusicOn")) PlayerPrefs.SetInt("MusicOn", 1);
		if (!PlayerPrefs.HasKey("SoundsOn")) PlayerPrefs.SetInt("SoundsOn", 1);
		if (!PlayerPrefs.HasKey("Tutorial")) PlayerPrefs.SetInt("Tutorial", 1);
		if (!PlayerPrefs.HasKey("TutorialDone")) PlayerPrefs.SetString("TutorialDone", "no");
		if (!PlayerPrefs.HasKey("bosses")) PlayerPrefs.SetString("bosses", "0000000000000000");
		// SelectedHero defaults to 3, while the string keys HeroType and hero default to different
		// words; none of these is derived from another here.
		if (!PlayerPrefs.HasKey("SelectedHero")) PlayerPrefs.SetInt("SelectedHero",3);
		//Statistics
		if (!PlayerPrefs.HasKey("scoreRecord")) PlayerPrefs.SetInt("scoreRecord", 0);
		if (!PlayerPrefs.HasKey("bonusRecord")) PlayerPrefs.SetInt("bonusRecord", 0);
		if (!PlayerPrefs.HasKey("coinsRecord")) PlayerPrefs.SetInt("coinsRecord", 0);
		if (!PlayerPrefs.HasKey("teethRecord")) PlayerPrefs.SetInt("teethRecord", 0);
		if (!PlayerPrefs.HasKey("tilesRecord")) PlayerPrefs.SetInt("tilesRecord", 0);
		if (!PlayerPrefs.HasKey("killsRecord")) PlayerPrefs.SetInt("killsRecord", 0);
		if (!PlayerPrefs.HasKey("roomsRecord")) PlayerPrefs.SetInt("roomsRecord", 0);
		if (!PlayerPrefs.HasKey("lootRecord")) PlayerPrefs.SetInt("lootRecord", 0);
		if (!PlayerPrefs.HasKey("lostlifesRecord")) PlayerPrefs.SetInt("lostlifesRecord", 0);
		if (!PlayerPrefs.HasKey("damageRecord")) PlayerPrefs.SetInt("damageRecord", 0);
		//Game, dungeon, rooms, currency and level
		if (!PlayerPrefs.HasKey ("dead")) PlayerPrefs.SetInt ("dead", 0);
		if (!PlayerPrefs.HasKey ("Dungeon")) PlayerPrefs.SetString ("Dungeon", string.Empty);
		if (!PlayerPrefs.HasKey ("coins")) PlayerPrefs.SetInt ("coins", 0);
		// gems is the only value in this group that starts non-zero, at 100, while gemsSave starts
		// at 0.
		if (!PlayerPrefs.HasKey ("gems")) PlayerPrefs.SetInt ("gems", 100);
		if (!PlayerPrefs.HasKey ("dng001")) PlayerPrefs.SetString ("dng001", "////");
		if (!PlayerPrefs.HasKey ("dng002")) PlayerPrefs.SetString ("dng002", "////");
		if (!PlayerPrefs.HasKey ("dng003")) PlayerPrefs.SetString ("dng003", "////");
		if (!PlayerPrefs.HasKey ("dng004")) PlayerPrefs.SetString ("dng004", "////");
		if (!PlayerPrefs.HasKey ("dng005")) PlayerPrefs.SetString ("dng005", "////");
		if (!PlayerPrefs.HasKey ("tunnels01")) PlayerPrefs.SetString ("tunnels01", "00000");
		if (!PlayerPrefs.HasKey ("RoomMaximum")) PlayerPrefs.SetInt ("RoomMaximum", 0);
		//Hero
		if (!PlayerPrefs.HasKey ("hero")) PlayerPrefs.SetString ("hero", "fighter");
		//Cards
		if (!PlayerPrefs.HasKey ("cardsColl1")) PlayerPrefs.SetString ("cardsColl1", "11111111111111111110000000000000000");
		if (!PlayerPrefs.HasKey ("cardsColl2")) PlayerPrefs.SetString ("cardsColl2", "0000000000000000000");
		// The four deck defaults are identical except for their sixteenth character.
		if (!PlayerPrefs.HasKey ("cardsDeck1")) PlayerPrefs.SetString ("cardsDeck1", "123456789:;<=>?@0000000000000000000");
		if (!PlayerPrefs.HasKey ("cardsDeck2")) PlayerPrefs.SetString ("cardsDeck2", "123456789:;<=>?A0000000000000000000");
		if (!PlayerPrefs.HasKey ("cardsDeck3")) PlayerPrefs.SetString ("cardsDeck3", "123456789:;<=>?B0000000000000000000");
		if (!PlayerPrefs.HasKey ("cardsDeck4")) PlayerPrefs.SetString ("cardsDeck4", "123456789:;<=>?C0000000000000000000");
		// GameObject.Find looks up the loader by its exact name among active objects. If none
		// matches, it returns null, the GetComponent call throws, and the scene change never
		// happens.
		GameObject.Find ("Scene Loader").GetComponent<scene_loader> ().LoadScene("Menu");
	}

}
