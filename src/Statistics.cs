/*
 * Shows a results screen when a run ends. After one second it shows the banner and bone animation
 * and writes eight run tallies against their stored PlayerPrefs records. A second later it
 * computes the run score and updates the score, bonus and cumulative totals. The run tallies and
 * previous-record fields come from the Game_Controller found in Start; this component only reads
 * the per-stat records. GemsUpEffects then pays the bonus as gems, saving the new total first and
 * animating one flying icon per gem afterwards.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour
{
    public  Game_Controller gControl;

    public  GameObject gemIco;

    public  Text        statisticsText;
    public  Text        scoreText;
    public  Text        teethText;
    public  GameObject  bones;
    public  GameObject  banner;
    public  GameObject  scoreBackground;

    private string      statisticsString    = string.Empty;

    private void Start()
    {
        // The controller is found by object name, so the scene needs an object called Game
        // Controller that carries a Game_Controller component.
        gControl            = GameObject.Find("Game Controller").GetComponent<Game_Controller>();

        StartCoroutine(ShowStatistics());
    }

    /// <summary>
    /// The screen appears in two steps one second apart: stats first, then score and bonus. The gem
    /// payout is started at the end but not waited for.
    /// </summary>
    public IEnumerator ShowStatistics()
    {
        yield return new WaitForSeconds(1.0f);
        banner.SetActive(true);
        SoundsFX.Instance.Play("dropbones");

        teethText.text = string.Empty + PlayerPrefs.GetInt("gems");

        // Drop plays once, and its Complete handler switches the same track to a looping Idle.
        bones.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(track: 0, name: "Drop", loop: false).Complete += delegate
        {
            bones.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(track: 0, name: "Idle", loop: true);
        };

        string gameCoinsStr = string.Empty;
        string gameTeethStr = string.Empty;
        string gameTilesStr = string.Empty;
        string gameKillsStr = string.Empty;
        string gameRoomsStr = string.Empty;
        string gameLootStr  = string.Empty;
        string gameLivesStr = string.Empty;
        string gameDamageStr= string.Empty;

        // An ...OR field above zero holds the previous record that the run beat, and it is shown
        // after the line as " >old". At zero no suffix is added.
        if (gControl.gameCoinsOR > 0)   { gameCoinsStr = " >" + gControl.gameCoinsOR; }
        if (gControl.gameTeethOR > 0)   { gameTeethStr = " >" + gControl.gameTeethOR; }
        if (gControl.gameTilesOR > 0)   { gameTilesStr = " >" + gControl.gameTilesOR; }          
        if (gControl.gameKillsOR > 0)   { gameKillsStr = " >" + gControl.gameKillsOR; }
        if (gControl.gameRoomsOR > 0)   { gameRoomsStr = " >" + gControl.gameRoomsOR; }
        if (gControl.gameLootOR > 0)    { gameLootStr  = " >" + gControl.gameLootOR; }
        if (gControl.gameLivesOR > 0)   { gameLivesStr = " >" + gControl.gameLivesOR; }
        if (gControl.gameDamageOR > 0)  { gameDamageStr= " >" + gControl.gameDamageOR; }

        // Each line is the label, " ... ", the run value, the stored record in brackets after the
        // go_record text, then the suffix. Lines are separated by a double <BR> marker.
        statisticsString += I18n.Fields["go_monsters"] + " ... " + gControl.gameKills   + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("killsRecord") + ")" + "" + gameKillsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_rooms"] + " ... " + gControl.gameRooms+ " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("roomsRecord") + ")" + "" + gameRoomsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_coins"] + " ... " + gControl.gameCoins + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("coinsRecord") + ")" + "" + gameCoinsStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_teeth"] + " ... " + gControl.gameTeeth + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("teethRecord") + ")" + "" + gameTeethStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_loot"] + " ... " + gControl.gameLoot + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("lootRecord") + ")" + "" + gameLootStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_tiles"] + " ... " + gControl.gameTiles + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("tilesRecord") + ")" + "" + gameTilesStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_dmggiven"] + " ... " + gControl.gameDamage + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("damageRecord") + ")" + "" + gameDamageStr;
        statisticsString += "<BR><BR>" + I18n.Fields["go_dmgreceived"] + " ... " + gControl.gameLives + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("lostlifesRecord") + ")" + "" + gameLivesStr;

        statisticsText.text = statisticsString.Replace("<BR>", "\n");

        yield return new WaitForSeconds(1.0f);
        scoreBackground.SetActive(true);

        // The score adds seven tallies with damage dealt counted twice, and lives lost are left
        // out. For example, kills 5, rooms 3, coins 40, teeth 2, loot 1, tiles 20 and damage 15
        // give 5+3+40+2+1+20+15+15 = 101.
        int score           = (gControl.gameKills + gControl.gameRooms + gControl.gameCoins + gControl.gameTeeth + gControl.gameLoot + gControl.gameTiles + gControl.gameDamage + gControl.gameDamage);
        int recordInScore   = PlayerPrefs.GetInt("scoreRecord");
        int scoreOR         = 0;
        // Only a strictly higher score replaces the record. scoreOR keeps the replaced value for
        // the suffix, which stays hidden when that value was 0.
        if (score > recordInScore)
        {
            scoreOR = PlayerPrefs.GetInt("scoreRecord");
            PlayerPrefs.SetInt("scoreRecord", score);
        }

        string scoreORstr   = string.Empty;
        if (scoreOR > 0)   { scoreORstr = " >" + scoreOR; }

        //total Score
        int totalScoreLB = PlayerPrefs.GetInt("totalScore") + score;
        PlayerPrefs.SetInt("totalScore", totalScoreLB);
        print("Total Score: " + PlayerPrefs.GetInt("totalScore"));

        GooglePlayServices.Instance.AddScoreToLeaderboard ("YOUR_HIGH_SCORE_LEADERBOARD_ID", score);
        GooglePlayServices.Instance.AddScoreToLeaderboard ("YOUR_TOTAL_SCORE_LEADERBOARD_ID", totalScoreLB);

        //bonus
        int bonus           = score / 100;
        // Bonus is score / 100 with integer division, so 101 gives 1 and 99 gives 0. Its record
        // follows the same strictly-greater rule as the score.
        int recordInBonus   = PlayerPrefs.GetInt("bonusRecord");
        int bonusOR         = 0;
        if (bonus > recordInBonus)
        {
            bonusOR = PlayerPrefs.GetInt("bonusRecord");
            PlayerPrefs.SetInt("bonusRecord", bonus);
        }

        string bonusORstr   = string.Empty;
        if (bonusOR > 0)   { bonusORstr = " >" + bonusOR; }

        // The records are read back after the updates above, so a beaten record already shows its
        // new value here.
        string scoreString  = I18n.Fields["go_score"] + " ... " + score + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("scoreRecord") + ")" + scoreORstr;
        scoreString        += "<BR>" + I18n.Fields["go_bonus"] + " ... " + bonus + " " + I18n.Fields["go_bonus2"] + " (" + I18n.Fields["go_record"] + " " + PlayerPrefs.GetInt("bonusRecord") + ")" + bonusORstr;
        scoreString        += "<BR>" + I18n.Fields["go_totalscore"] + "... " + PlayerPrefs.GetInt("totalScore");

        scoreText.text = scoreString.Replace("<BR>", "\n");

        // The payout is not waited for, so the exit button below becomes usable while gems are
        // still flying.
        StartCoroutine(GemsUpEffects(bonus));

        gControl.exitToMainMenuButton.GetComponent<Button>().interactable = true;

        yield return null;
    }

    /// <summary>
    /// The whole amount is written to the gems total before any delay, and the loop only animates
    /// the counter, so leaving mid-animation keeps every gem. With howmuch 3 the save goes from G
    /// to G+3 at once, then three icons follow about 0.1 to 0.2 s apart. Zero or a negative value
    /// spawns nothing.
    /// </summary>
    public IEnumerator GemsUpEffects(int howmuch)
    {
        GameObject where = GameObject.Find("Teeth Counter");

        int gemsNow     = PlayerPrefs.GetInt("gems");
        int keepGems    = PlayerPrefs.GetInt("gems");
        gemsNow         += howmuch;
        PlayerPrefs.SetInt("gems", gemsNow);

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < howmuch; i++)
        {
            // Each icon becomes a child of the Game UI object, starts on the score panel and draws
            // on the Top UI sorting layer at order 5.
            GameObject signal = Instantiate
            (
                gemIco,
                GameObject.Find("Game UI").transform
            );

            signal.transform.position                           = scoreBackground.transform.position;

            signal.GetComponent<SpriteRenderer>().sortingLayerName = "Top UI";
            signal.GetComponent<SpriteRenderer>().sortingOrder     = 5;

            signal.GetComponent<Effect_Plus>().where              = where.transform.position;

            // This flight coroutine runs on this component, so it stops if this object is disabled
            // or destroyed.
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlusStatistics ());

            // The shown count rises by one per spawned icon, from the pre-bonus total up to the
            // saved one.
            keepGems += 1;
            teethText.text = string.Empty + keepGems;

            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        }

        yield return null;
    }
}
