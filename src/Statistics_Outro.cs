/*
 * Shows the results screen for a run that reaches the outro. Start first counts the final room.
 * Then, for each of eight tallies, it saves a new PlayerPrefs record when the run beats the old
 * one and keeps the old record in the controller's matching ...OR field. ShowStatistics then shows
 * the hero's portrait, the stats block and the score and bonus lines, and posts to the
 * leaderboards. GemsUpEffects pays the bonus as gems. Start writes the ...OR fields before the
 * coroutine reads them, so the " >old" suffixes reflect this run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Statistics_Outro : MonoBehaviour
{
    public Game_Controller gControl;

    public GameObject gemIco;

    public Text statisticsText;
    public Text scoreText;
    public Text teethText;
    public GameObject bones;
    public GameObject banner;
    public GameObject scoreBackground;
    public GameObject barbarPhoto;
    public GameObject sorcererPhoto;
    public GameObject thiefPhoto;
    public GameObject paladinPhoto;

    private string statisticsString = string.Empty;

    private void Start()
    {
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();

        // One room is added before any record check, so a run that cleared 7 rooms is compared and
        // shown as 8.
        gControl.gameRooms += 1;

        // Every tally follows the same pattern: only a strictly higher value beats the record, the
        // old record goes into the ...OR field, and the new value is saved. Coins 45 against a
        // stored 30 set gameCoinsOR to 30 and coinsRecord to 45. A tie changes nothing and leaves
        // gameCoinsOR as it was.
        if (gControl.gameCoins > PlayerPrefs.GetInt("coinsRecord"))
        {
            gControl.gameCoinsOR = PlayerPrefs.GetInt("coinsRecord");
            PlayerPrefs.SetInt("coinsRecord", gControl.gameCoins);
        }

        if (gControl.gameTeeth > PlayerPrefs.GetInt("teethRecord"))
        {
            gControl.gameTeethOR = PlayerPrefs.GetInt("teethRecord");
            PlayerPrefs.SetInt("teethRecord", gControl.gameTeeth);
        }

        if (gControl.gameTiles > PlayerPrefs.GetInt("tilesRecord"))
        {
            gControl.gameTilesOR = PlayerPrefs.GetInt("tilesRecord");
            PlayerPrefs.SetInt("tilesRecord", gControl.gameTiles);
        }

        if (gControl.gameKills > PlayerPrefs.GetInt("killsRecord"))
        {
            gControl.gameKillsOR = PlayerPrefs.GetInt("killsRecord");
            PlayerPrefs.SetInt("killsRecord", gControl.gameKills);
        }

        if (gControl.gameRooms > PlayerPrefs.GetInt("roomsRecord"))
        {
            gControl.gameRoomsOR = PlayerPrefs.GetInt("roomsRecord");
            PlayerPrefs.SetInt("roomsRecord", gControl.gameRooms);
        }

        if (gControl.gameLoot > PlayerPrefs.GetInt("lootRecord"))
        {
            gControl.gameLootOR = PlayerPrefs.GetInt("lootRecord");
            PlayerPrefs.SetInt("lootRecord", gControl.gameLoot);
        }

        // Mathf.Abs turns a negative tally into its size, so -4 is compared, saved and shown as 4.
        gControl.gameLives = Mathf.Abs(gControl.gameLives);

        if (gControl.gameLives > PlayerPrefs.GetInt("lostlifesRecord"))
        {
            gControl.gameLivesOR = PlayerPrefs.GetInt("lostlifesRecord");
            PlayerPrefs.SetInt("lostlifesRecord", gControl.gameLives);
        }

        // Damage gets the same treatment. Because damage is counted twice in the score, this also
        // keeps it from lowering the score.
        gControl.gameDamage = Mathf.Abs(gControl.gameDamage);

        if (gControl.gameDamage > PlayerPrefs.GetInt("damageRecord"))
        {
            gControl.gameDamageOR = PlayerPrefs.GetInt("damageRecord");
            PlayerPrefs.SetInt("damageRecord", gControl.gameDamage);
        }

        // The coroutine starts only after every record is updated, because it reads both the
        // records and the ...OR fields.
        StartCoroutine(ShowStatistics());
    }

    /// <summary>
    /// After a one-second pause it shows the results, a second later the score lines, and it ends
    /// by starting the gem payout without waiting for it.
    /// </summary>
    public IEnumerator ShowStatistics()
    {
        yield return new WaitForSeconds(1.0f);

        // The controller is looked up by name again after the wait, and the lines below use
        // whatever object it finds.
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();

        SoundsFX.Instance.Play("levelup01");

        teethText.text = string.Empty + PlayerPrefs.GetInt("gems");

        bones.SetActive(true);
        banner.SetActive(true);

        // One portrait is shown for each of the four hero types tested. Any other heroType value
        // shows none.
        if (gControl.heroType == "barbar")      { barbarPhoto.SetActive(true); }
        if (gControl.heroType == "sorcerer")    { sorcererPhoto.SetActive(true); }
        if (gControl.heroType == "thief")       { thiefPhoto.SetActive(true); }
        if (gControl.heroType == "paladin")     { paladinPhoto.SetActive(true); }

        string gameCoinsStr = string.Empty;
        string gameTeethStr = string.Empty;
        string gameTilesStr = string.Empty;
        string gameKillsStr = string.Empty;
        string gameRoomsStr = string.Empty;
        string gameLootStr = string.Empty;
        string gameLivesStr = string.Empty;
        string gameDamageStr = string.Empty;

        // A positive ...OR value was set in Start when that record fell, and it is shown as a "
        // >old" suffix. At zero the suffix is left out.
        if (gControl.gameCoinsOR > 0) { gameCoinsStr = " >" + gControl.gameCoinsOR; }
        if (gControl.gameTeethOR > 0) { gameTeethStr = " >" + gControl.gameTeethOR; }
        if (gControl.gameTilesOR > 0) { gameTilesStr = " >" + gControl.gameTilesOR; }
        if (gControl.gameKillsOR > 0) { gameKillsStr = " >" + gControl.gameKillsOR; }
        if (gControl.gameRoomsOR > 0) { gameRoomsStr = " >" + gControl.gameRoomsOR; }
        if (gControl.gameLootOR > 0) { gameLootStr = " >" + gControl.gameLootOR; }
        if (gControl.gameLivesOR > 0) { gameLivesStr = " >" + gControl.gameLivesOR; }
        if (gControl.gameDamageOR > 0) { gameDamageStr = " >" + gControl.gameDamageOR; }

        // Sets a looping Hero Idle1 animation on track 0 of the bones object.
        bones.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(track: 0, name: "Hero Idle1", loop: true);
        // Each line is the label, " ... ", the run value, the current record in brackets, then the
        // suffix. Coins 45 beating 30 give "... 45 (record 45) >30", where the word record comes
        // from go_record.
        statisticsString += I18n.Fields["go_monsters"] + " ... " + gControl.gameKills + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("killsRecord") + ")" + "" + gameKillsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_rooms"] + " ... " + gControl.gameRooms + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("roomsRecord") + ")" + "" + gameRoomsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_coins"] + " ... " + gControl.gameCoins + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("coinsRecord") + ")" + "" + gameCoinsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_teeth"] + " ... " + gControl.gameTeeth + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("teethRecord") + ")" + "" + gameTeethStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_loot"] + " ... " + gControl.gameLoot + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("lootRecord") + ")" + "" + gameLootStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_tiles"] + " ... " + gControl.gameTiles + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("tilesRecord") + ")" + "" + gameTilesStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_dmggiven"] + " ... " + gControl.gameDamage + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("damageRecord") + ")" + "" + gameDamageStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_dmgreceived"] + " ... " + gControl.gameLives + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("lostlifesRecord") + ")" + "" + gameLivesStr;

        statisticsText.text = statisticsString.Replace("<BR>", "\n");

        yield return new WaitForSeconds(1.0f);
        scoreBackground.SetActive(true);

        // Damage dealt counts twice and lives lost do not count. Kills 5, rooms 8, coins 45, teeth
        // 2, loot 1, tiles 20 and damage 15 give 5+8+45+2+1+20+15+15 = 111.
        int score = (gControl.gameKills + gControl.gameRooms + gControl.gameCoins + gControl.gameTeeth + gControl.gameLoot + gControl.gameTiles + gControl.gameDamage + gControl.gameDamage);
        int recordInScore = PlayerPrefs.GetInt("scoreRecord");
        int scoreOR = 0;
        // Only a strictly greater score counts. scoreOR keeps the replaced record, and its suffix
        // is hidden when that record was 0.
        if (score > recordInScore)
        {
            scoreOR = PlayerPrefs.GetInt("scoreRecord");
            PlayerPrefs.SetInt("scoreRecord", score);
        }

        string scoreORstr = string.Empty;
        if (scoreOR > 0) { scoreORstr = " >" + scoreOR; }

        //total Score
        int totalScoreLB = PlayerPrefs.GetInt("totalScore") + score;
        // Every run's score is added to the cumulative total, whether or not it set a record.
        PlayerPrefs.SetInt("totalScore", totalScoreLB);
        print("Total Score: " + PlayerPrefs.GetInt("totalScore"));

        // Posts this run's score and the new cumulative total to the two leaderboard ids.
        GooglePlayServices.Instance.AddScoreToLeaderboard ("YOUR_HIGH_SCORE_LEADERBOARD_ID", score);
        GooglePlayServices.Instance.AddScoreToLeaderboard ("YOUR_TOTAL_SCORE_LEADERBOARD_ID", totalScoreLB);

        //bonus
        int bonus = score / 100;
        // Integer division: 111 gives a bonus of 1 and 99 gives 0.
        int recordInBonus = PlayerPrefs.GetInt("bonusRecord");
        int bonusOR = 0;
        if (bonus > recordInBonus)
        {
            bonusOR = PlayerPrefs.GetInt("bonusRecord");
            PlayerPrefs.SetInt("bonusRecord", bonus);
        }

        string bonusORstr = string.Empty;
        if (bonusOR > 0) { bonusORstr = " >" + bonusOR; }

        // The records are read after the updates, so a beaten record shows its new value.
        string scoreString = I18n.Fields["go_score"] + " ... " + score + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("scoreRecord") + ")" + scoreORstr;
        scoreString += "<BR>" + I18n.Fields["go_bonus"] + " ... " + bonus + " " + I18n.Fields["go_bonus2"] + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("bonusRecord") + ")" + bonusORstr;
        scoreString += "<BR>" + I18n.Fields["go_totalscore"] + "... " + PlayerPrefs.GetInt("totalScore");

        scoreText.text          = scoreString.Replace("<BR>", "\n");

        StartCoroutine(GemsUpEffects(bonus));

        yield return null;
    }

    /// <summary>
    /// The whole bonus is saved to the gems total before the first delay. Then one icon per gem
    /// flies from the score panel toward the Teeth Counter, and the shown count rises by one each
    /// time, 0.1 to 0.2 s apart. With bonus 2 and 50 saved gems, 52 is saved at once and the label
    /// goes 51, then 52. Zero or less spawns nothing.
    /// </summary>
    public IEnumerator GemsUpEffects(int howmuch)
    {
        GameObject where = GameObject.Find("Teeth Counter");

        int gemsNow = PlayerPrefs.GetInt("gems");
        int keepGems = PlayerPrefs.GetInt("gems");

        gemsNow += howmuch;

        PlayerPrefs.SetInt("gems", gemsNow);

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < howmuch; i++)
        {
            GameObject signal = Instantiate
            (
                gemIco,
                GameObject.Find("Game UI").transform
            );

            // Icons start on the score panel and draw on the Top UI sorting layer at order 5.
            signal.transform.position                               = scoreBackground.transform.position;

            signal.GetComponent<SpriteRenderer>().sortingLayerName  = "Top UI";
            signal.GetComponent<SpriteRenderer>().sortingOrder      = 5;

            signal.GetComponent<Effect_Plus>().where                = where.transform.position;

            // This coroutine runs on this component, so it stops if this object is disabled or
            // destroyed.
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlusStatistics ());

            keepGems += 1;
            teethText.text = string.Empty + keepGems;

            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        }

        yield return null;
    }
}
