/*
 * Runs a hero upgrade screen backed by PlayerPrefs. Start reads the gem balance and the hero's
 * nine-character level string, turns each character into a stat value, and compares each stat with
 * a per-hero starting string to pick a price tier. It then enables each plus button only if the
 * gems cover that tier. AddPoint opens the confirmation form for one stat and remembers which one.
 * AddPointConfirmed increments that character, saves it, deducts the price, plays the level-up
 * effect and calls Start again to redraw everything. ShowPrice depends on the fields that the last
 * Start set.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using System.Text;

public class Values_Manager_Script : MonoBehaviour {


    /// <summary>
    /// PlayerPrefs key of the hero being edited. It is also compared against four literal names to
    /// pick the starting string and the portrait, and it is passed to CalculLevel.
    /// </summary>
    public  string heroLevels;
    public Text heroLevelTitle;


    public GameObject levelUp;
    public SkeletonAnimation levelUpAnim;


    public GameObject barbarPortret;
    public GameObject sorcererPortret;
    public GameObject thiefPortret;
    public GameObject paladynPortret;


    public Text heroLevelUpText;
    public GameObject addPointForm;

    public Text infoTextValue;
    public Text price;
    public GameObject doitButton;

    public GameObject icoLife;
    public GameObject icoAttack;
    public GameObject icoDeffense;
    public GameObject icoCoins;
    public GameObject icoSkill;

    public GameObject icoRedR;
    public GameObject icoGreenR;
    public GameObject icoBlueR;
    public GameObject icoYellowR;

    /// <summary>
    /// Set in AddPoint to the stat name plus "Value". AddPointConfirmed reads it to choose both the
    /// character position and the price.
    /// </summary>
    string whatIsConfirmed = string.Empty;
    /// <summary>
    /// Gem prices for raising a stat that is 0, 1, 2, or 3 or more steps above its starting value.
    /// Start reassigns the same four values.
    /// </summary>
    int l2Cost = 100;
    int l3Cost = 200;
    int l4Cost = 500;
    int l5Cost = 1000;


    /// <summary>
    /// Current stat values, one per character of heroLevelsString, at positions 0 to 8 in this
    /// order.
    /// </summary>
    int life;
    int attack;
    int deffense;
    int coins;
    int skill;
    int redR;
    int greenR;
    int blueR;
    int yellowR;


    /// <summary>
    /// Starting values decoded from initHeroLevs. For each stat, current minus starting picks the
    /// price tier.
    /// </summary>
    int lifeInit;
    int attackInit;
    int deffenseInit;
    int coinsInit;
    int skillInit;
    int redRInit;
    int greenRInit;
    int blueRInit;
    int yellowRInit;

    /// <summary>
    /// The hero-specific starting string. It stays empty for a hero name that none of the four
    /// branches in Start match.
    /// </summary>
    string initHeroLevs;
    /// <summary>
    /// The saved level string. AddPointConfirmed rewrites it one character at a time and stores it
    /// back under heroLevels.
    /// </summary>
    string heroLevelsString;

    /// <summary>
    /// Local copy of the "gems" PlayerPrefs value. It is reloaded in Start and AddPoint rather than
    /// updated after a purchase.
    /// </summary>
    int teeth;
    public Text teethCounter;

    public Text lifeValue;
    public Button lifePlusButton;
    public Text attackValue;
    public Button attackPlusButton;
    public Text deffenseValue;
    public Button deffensePlusButton;
    public Text coinsValue;
    public Button coinsPlusButton;
    public Text skillValue;
    public Button skillPlusButton;

    public Text redRValue;
    public Button redRPlusButton;
    public Text greenRValue;
    public Button greenRPlusButton;
    public Text blueRValue;
    public Button blueRPlusButton;
    public Text yellowRValue;
    public Button yellowRPlusButton;



    /// <summary>
    /// Public, and called again at the end of AddPointConfirmed to redraw. Every call reloads all
    /// values from PlayerPrefs, so the screen always reflects what is saved.
    /// </summary>
    public void Start () {

        teeth = PlayerPrefs.GetInt("gems");
        teethCounter.text = string.Empty + teeth;
           

        // Looks up the "Select Hero" object on every call. A scene without an object of that name
        // holding Select_Hero_Manager throws a null reference here.
        heroLevelTitle.text = I18n.Fields["valueLevel"] + " " + GameObject.Find("Select Hero").GetComponent<Select_Hero_Manager>().CalculLevel(heroLevels);

        // A missing key, or a saved string shorter than nine characters, makes the indexing below
        // throw IndexOutOfRangeException.
        heroLevelsString = PlayerPrefs.GetString(heroLevels);

        // Subtracting '0' turns '0'–'9' into 0–9. Characters that come after '9', such as ':'
        // which AddPointConfirmed produces from '9', decode to 10 and above, so a stat can exceed
        // nine.
        life = heroLevelsString[0] - '0';
        attack = heroLevelsString[1] - '0';
        deffense = heroLevelsString[2] - '0';
        coins = heroLevelsString[3] - '0';
        skill = heroLevelsString[4] - '0';
    
        redR = heroLevelsString[5] - '0';
        greenR = heroLevelsString[6] - '0';
        blueR = heroLevelsString[7] - '0';
        yellowR = heroLevelsString[8] - '0';


        l2Cost = 100;
        l3Cost = 200;
        l4Cost = 500;
        l5Cost = 1000;
        initHeroLevs = string.Empty;

        // Only these four names set a starting string. Any other heroLevels leaves it empty, and
        // the indexing that follows throws.
        if(heroLevels == "barbarLevels"){
            initHeroLevs = ">10010000";
        } else if (heroLevels == "sorcererLevels") {
            initHeroLevs = "810010000";
        } else if (heroLevels == "thiefLevels") {
            initHeroLevs = ":10010000";
        } else if (heroLevels == "paladynLevels") {
            initHeroLevs = "<10010000";
        }



        // Decoded the same way as the saved string, so a leading character above '9' gives a
        // starting life above nine.
        lifeInit = initHeroLevs[0] - '0';
        attackInit = initHeroLevs[1] - '0';
        deffenseInit = initHeroLevs[2] - '0';
        coinsInit = initHeroLevs[3] - '0';
        skillInit = initHeroLevs[4] - '0';
        redRInit = initHeroLevs[5] - '0';
        greenRInit = initHeroLevs[6] - '0';
        blueRInit = initHeroLevs[7] - '0';
        yellowRInit = initHeroLevs[8] - '0';





        //Life
        lifeValue.text = string.Empty + life + " " + I18n.Fields["valueLife"];
        // Example: with a starting value of 5 and a current value of 7 the difference is 2, so the
        // button is enabled only if teeth is at least 500. A negative difference matches no branch
        // and disables the button. Each stat below repeats this pattern with its own pair of
        // values.
        if ((life - lifeInit) == 0 && teeth >= l2Cost) {
            lifePlusButton.interactable = true;
        } else if ((life - lifeInit) == 1 && teeth >= l3Cost) {
            lifePlusButton.interactable = true;
        } else if ((life - lifeInit) == 2 && teeth >= l4Cost) {
            lifePlusButton.interactable = true;
        } else if ((life - lifeInit) >= 3 && teeth >= l5Cost) {
            lifePlusButton.interactable = true;
        } else {
            lifePlusButton.interactable = false;
        }


        //Attack
        attackValue.text = string.Empty + attack + " " + I18n.Fields["valueAttack"];
        if ((attack - attackInit) == 0 && teeth >= l2Cost) {
            attackPlusButton.interactable = true;
        } else if ((attack - attackInit) == 1 && teeth >= l3Cost) {
            attackPlusButton.interactable = true;
        } else if ((attack - attackInit) == 2 && teeth >= l4Cost) {
            attackPlusButton.interactable = true;
        } else if ((attack - attackInit) >= 3 && teeth >= l5Cost) {
            attackPlusButton.interactable = true;
        } else {
            attackPlusButton.interactable = false;
        }

        //Deffense
        deffenseValue.text = string.Empty + deffense + " " + I18n.Fields["valueDeffense"];
        if ((deffense - deffenseInit) == 0 && teeth >= l2Cost) {
            deffensePlusButton.interactable = true;
        } else if ((deffense - deffenseInit) == 1 && teeth >= l3Cost) {
            deffensePlusButton.interactable = true;
        } else if ((deffense - deffenseInit) == 2 && teeth >= l4Cost) {
            deffensePlusButton.interactable = true;
        } else if ((deffense - deffenseInit) >= 3 && teeth >= l5Cost) {
            deffensePlusButton.interactable = true;
        } else {
            deffensePlusButton.interactable = false;
        }

        //Coins
        coinsValue.text = string.Empty + (coins * 10) + " " + I18n.Fields["valueCoins"];
        if ((coins - coinsInit) == 0 && teeth >= l2Cost) {
            coinsPlusButton.interactable = true;
        } else if ((coins - coinsInit) == 1 && teeth >= l3Cost) {
            coinsPlusButton.interactable = true;
        } else if ((coins - coinsInit) == 2 && teeth >= l4Cost) {
            coinsPlusButton.interactable = true;
        } else if ((coins - coinsInit) >= 3 && teeth >= l5Cost) {
            coinsPlusButton.interactable = true;
        } else {
            coinsPlusButton.interactable = false;
        }

        //Skill
        skillValue.text = string.Empty + skill + " " + I18n.Fields["valueSkill"];
        if ((skill - skillInit) == 0 && teeth >= l2Cost) {
            skillPlusButton.interactable = true;
        } else if ((skill - skillInit) == 1 && teeth >= l3Cost) {
            skillPlusButton.interactable = true;
        } else if ((skill - skillInit) == 2 && teeth >= l4Cost) {
            skillPlusButton.interactable = true;
        } else if ((skill - skillInit) >= 3 && teeth >= l5Cost) {
            skillPlusButton.interactable = true;
        } else {
            skillPlusButton.interactable = false;
        }



        //RedRunes
        redRValue.text = string.Empty + redR + " " + I18n.Fields["valueRunes"];
        // All four rune rows share the "valueRunes" label and differ only in their own current and
        // starting values.
        if ((redR - redRInit) == 0 && teeth >= l2Cost) {
            redRPlusButton.interactable = true;
        } else if ((redR - redRInit) == 1 && teeth >= l3Cost) {
            redRPlusButton.interactable = true;
        } else if ((redR - redRInit) == 2 && teeth >= l4Cost) {
            redRPlusButton.interactable = true;
        } else if ((redR - redRInit) >= 3 && teeth >= l5Cost) {
            redRPlusButton.interactable = true;
        } else {
            redRPlusButton.interactable = false;
        }


        //GreenRunes
        greenRValue.text = string.Empty + greenR + " " + I18n.Fields["valueRunes"];
        if ((greenR - greenRInit) == 0 && teeth >= l2Cost) {
            greenRPlusButton.interactable = true;
        } else if ((greenR - greenRInit) == 1 && teeth >= l3Cost) {
            greenRPlusButton.interactable = true;
        } else if ((greenR - greenRInit) == 2 && teeth >= l4Cost) {
            greenRPlusButton.interactable = true;
        } else if ((greenR - greenRInit) >= 3 && teeth >= l5Cost) {
            greenRPlusButton.interactable = true;
        } else {
            greenRPlusButton.interactable = false;
        }

        //BlueRunes
        blueRValue.text = string.Empty + blueR + " " + I18n.Fields["valueRunes"]; ;
        if ((blueR - blueRInit) == 0 && teeth >= l2Cost) {
            blueRPlusButton.interactable = true;
        } else if ((blueR - blueRInit) == 1 && teeth >= l3Cost) {
            blueRPlusButton.interactable = true;
        } else if ((blueR - blueRInit) == 2 && teeth >= l4Cost) {
            blueRPlusButton.interactable = true;
        } else if ((blueR - blueRInit) >= 3 && teeth >= l5Cost) {
            blueRPlusButton.interactable = true;
        } else {
            blueRPlusButton.interactable = false;
        }

        //YellowRunes
        yellowRValue.text = string.Empty + yellowR + " " + I18n.Fields["valueRunes"]; ;
        if ((yellowR - yellowRInit) == 0 && teeth >= l2Cost) {
            yellowRPlusButton.interactable = true;
        } else if ((yellowR - yellowRInit) == 1 && teeth >= l3Cost) {
            yellowRPlusButton.interactable = true;
        } else if ((yellowR - yellowRInit) == 2 && teeth >= l4Cost) {
            yellowRPlusButton.interactable = true;
        } else if ((yellowR - yellowRInit) >= 3 && teeth >= l5Cost) {
            yellowRPlusButton.interactable = true;
        } else {
            yellowRPlusButton.interactable = false;
        }




    }


    /// <summary>
    /// Expects one of the nine stat names ("lifes", "attack", "deffense", "coins", "skill",
    /// "redrunes", "greenrunes", "bluerunes", "yellowrunes"). With any other string no icon is
    /// shown and ShowPrice returns 0.
    /// </summary>
    public void AddPoint (string where) {
        addPointForm.SetActive(true);
        
        // The confirm button starts hidden and is shown at the end only when the gems cover the
        // price, so AddPointConfirmed can only be reached for an affordable stat.
        doitButton.SetActive(false);

        // Every icon is hidden first so that exactly one matching icon stays visible afterwards.
        icoLife.SetActive(false);
        icoAttack.SetActive(false);
        icoDeffense.SetActive(false);
        icoCoins.SetActive(false);
        icoSkill.SetActive(false);

        icoRedR.SetActive(false);
        icoGreenR.SetActive(false);
        icoBlueR.SetActive(false);
        icoYellowR.SetActive(false);

        SoundsFX.Instance.Play("unfold");


        if(where == "lifes") {
            icoLife.SetActive(true);
        }

        if (where == "attack") {
            icoAttack.SetActive(true);
        }

        if (where == "deffense") {
            icoDeffense.SetActive(true);
        }

        if (where == "coins") {
            icoCoins.SetActive(true);
        }

        if (where == "skill") {
            icoSkill.SetActive(true);
        }

        if (where == "redrunes") {
            icoRedR.SetActive(true);
        }

        if (where == "greenrunes") {
            icoGreenR.SetActive(true);
        }

        if (where == "bluerunes") {
            icoBlueR.SetActive(true);
        }

        if (where == "yellowrunes") {
            icoYellowR.SetActive(true);
        }


        where += "Value";

        // The "Value" suffix added just above turns the stat name into both the localized
        // description key and the key that ShowPrice and AddPointConfirmed compare against.
        infoTextValue.text = I18n.Fields[where];
        // The price comes from the fields set by the last Start, so it matches the tier that the
        // plus button was enabled for.
        price.text = string.Empty + I18n.Fields["priceValue"] + ": " + ShowPrice(where);

       
        whatIsConfirmed = where;

        // Reloads the balance so that gems spent since Start are counted before the affordability
        // check.
        teeth = PlayerPrefs.GetInt("gems");

        if (teeth >= ShowPrice(where) ) {
            doitButton.SetActive(true);
        }
    }




    /// <summary>
    /// Applies the purchase remembered by AddPoint. It does not check the balance itself; it relies
    /// on doitButton having been shown only when the gems were sufficient.
    /// </summary>
    public void AddPointConfirmed () {
        addPointForm.SetActive(false);


        SoundsFX.Instance.Play("confirm01");

        print("CONFIRMED "+whatIsConfirmed);



        print (heroLevelsString +" levels PRED zmenou.");

        // If whatIsConfirmed matches no branch, the position stays 0 and the life character is the
        // one changed.
        int posision = 0;

        if (whatIsConfirmed == "lifesValue") {
            posision = 0;
        } else if (whatIsConfirmed == "attackValue") {
            posision = 1;

        } else if (whatIsConfirmed == "deffenseValue") {
            posision = 2;

        } else if (whatIsConfirmed == "coinsValue") {
            posision = 3;

        } else if (whatIsConfirmed == "skillValue") {
            posision = 4;

        } else if (whatIsConfirmed == "redrunesValue") {
            posision = 5;

        } else if (whatIsConfirmed == "greenrunesValue") {
            posision = 6;

        } else if (whatIsConfirmed == "bluerunesValue") {
            posision = 7;

        } else if (whatIsConfirmed == "yellowrunesValue") {
            posision = 8;

        } 


        // Holds the character code, not the decoded digit, so incrementing moves to the next
        // character: '4' becomes '5', and '9' becomes ':', which Start later reads as 10.
        int whatLevelIs = heroLevelsString[posision];
        print ("Menim"+whatLevelIs);

        whatLevelIs++;
        print("Na" + whatLevelIs);

   
        // Strings are immutable, so a StringBuilder replaces the single character and builds a new
        // string.
        StringBuilder levels = new StringBuilder(heroLevelsString);
        levels[posision] = (char)whatLevelIs;
        heroLevelsString = levels.ToString();

        // The new levels are saved before the gems are deducted.
        PlayerPrefs.SetString(this.heroLevels, heroLevelsString);




        print(heroLevelsString +" levels PO zmene.");

        //zaplatime
        int myTeeth = PlayerPrefs.GetInt("gems");
        myTeeth -= ShowPrice(whatIsConfirmed);
        PlayerPrefs.SetInt("gems", myTeeth);




        //efekt level upu UP
        levelUp.SetActive(true);

        barbarPortret.SetActive(false);
        sorcererPortret.SetActive(false);
        thiefPortret.SetActive(false);
        paladynPortret.SetActive(false);

        if (this.heroLevels == "barbarLevels") {
            barbarPortret.SetActive(true);
        } else if (this.heroLevels == "sorcererLevels") {
            sorcererPortret.SetActive(true);
        } else if (this.heroLevels == "thiefLevels") {
            thiefPortret.SetActive(true);
        } else if (this.heroLevels == "paladynLevels") {
            paladynPortret.SetActive(true);
        }


        SoundsFX.Instance.Play("levelup01");

        // Complete fires when the non-looping level-up animation on track 0 finishes. It then
        // queues a looping idle on track 1 and sets the level text from the string already saved
        // above.
        levelUpAnim.state.SetAnimation(0, "Hero Level Up1", false).Complete += (a) => {
            levelUpAnim.state.AddAnimation(1, "Hero Idle1", true, 0);
            heroLevelUpText.text = I18n.Fields["valueLevel"] + " " + GameObject.Find("Select Hero").GetComponent<Select_Hero_Manager>().CalculLevel(this.heroLevels);
        };






        // Tells the hero selection manager to refresh its bag indicator. After this, Start runs
        // again to reload the saved values and recompute every button and label.
        GameObject.Find("Select Hero").GetComponent<Select_Hero_Manager>().SetPlusLevelIconOnBag();


        //refresh hodnot
        Start();

    }

    /// <summary>
    /// Undoes only the visuals of AddPointConfirmed by hiding the overlay and all four portraits.
    /// Saved levels and gems are left unchanged.
    /// </summary>
    public void LevelUpEffectOff () {
        levelUp.SetActive(false);

        barbarPortret.SetActive(false);
        sorcererPortret.SetActive(false);
        thiefPortret.SetActive(false);
        paladynPortret.SetActive(false);
    }



    /// <summary>
    /// Checks each stat in turn and returns the tier price for the stat named by ofWhat, based on
    /// current minus starting value. Example: "attackValue" with a difference of 1 returns 200.
    /// </summary>
    int ShowPrice (string ofWhat) {
        print("Show price of " + ofWhat);

        if ((life - lifeInit) == 0 && ofWhat == "lifesValue") {
            return l2Cost;
        }
        if ((life - lifeInit) == 1 && ofWhat == "lifesValue") {
            return l3Cost;
        }
        if ((life - lifeInit) == 2 && ofWhat == "lifesValue") {
            return l4Cost;
        }
        if ((life - lifeInit) >= 3 && ofWhat == "lifesValue") {
            return l5Cost;
        }

        if ((attack - attackInit) == 0 && ofWhat == "attackValue") {
            return l2Cost;
        }
        if ((attack - attackInit) == 1 && ofWhat == "attackValue") {
            return l3Cost;
        }
        if ((attack - attackInit) == 2 && ofWhat == "attackValue") {
            return l4Cost;
        }
        if ((attack - attackInit) >= 3 && ofWhat == "attackValue") {
            return l5Cost;
        }

        if ((deffense - deffenseInit) == 0 && ofWhat == "deffenseValue") {
            return l2Cost;
        }
        if ((deffense - deffenseInit) == 1 && ofWhat == "deffenseValue") {
            return l3Cost;
        }
        if ((deffense - deffenseInit) == 2 && ofWhat == "deffenseValue") {
            return l4Cost;
        }
        if ((deffense - deffenseInit) >= 3 && ofWhat == "deffenseValue") {
            return l5Cost;
        }

        if ((coins - coinsInit) == 0 && ofWhat == "coinsValue") {
            return l2Cost;
        }
        if ((coins - coinsInit) == 1 && ofWhat == "coinsValue") {
            return l3Cost;
        }
        if ((coins - coinsInit) == 2 && ofWhat == "coinsValue") {
            return l4Cost;
        }
        if ((coins - coinsInit) >= 3 && ofWhat == "coinsValue") {
            return l5Cost;
        }

        if ((skill - skillInit) == 0 && ofWhat == "skillValue") {
            return l2Cost;
        }
        if ((skill - skillInit) == 1 && ofWhat == "skillValue") {
            return l3Cost;
        }
        if ((skill - skillInit) == 2 && ofWhat == "skillValue") {
            return l4Cost;
        }
        if ((skill - skillInit) >= 3 && ofWhat == "skillValue") {
            return l5Cost;
        }

        if ((redR - redRInit) == 0 && ofWhat == "redrunesValue") {
            return l2Cost;
        }
        if ((redR - redRInit) == 1 && ofWhat == "redrunesValue") {
            return l3Cost;
        }
        if ((redR - redRInit) == 2 && ofWhat == "redrunesValue") {
            return l4Cost;
        }
        if ((redR - redRInit) >= 3 && ofWhat == "redrunesValue") {
            return l5Cost;
        }

        if ((greenR - greenRInit) == 0 && ofWhat == "greenrunesValue") {
            return l2Cost;
        }
        if ((greenR - greenRInit) == 1 && ofWhat == "greenrunesValue") {
            return l3Cost;
        }
        if ((greenR - greenRInit) == 2 && ofWhat == "greenrunesValue") {
            return l4Cost;
        }
        if ((greenR - greenRInit) >= 3 && ofWhat == "greenrunesValue") {
            return l5Cost;
        }

        if ((blueR - blueRInit) == 0 && ofWhat == "bluerunesValue") {
            return l2Cost;
        }
        if ((blueR - blueRInit) == 1 && ofWhat == "bluerunesValue") {
            return l3Cost;
        }
        if ((blueR - blueRInit) == 2 && ofWhat == "bluerunesValue") {
            return l4Cost;
        }
        if ((blueR - blueRInit) >= 3 && ofWhat == "bluerunesValue") {
            return l5Cost;
        }

        if ((yellowR - yellowRInit) == 0 && ofWhat == "yellowrunesValue") {
            return l2Cost;
        }
        if ((yellowR - yellowRInit) == 1 && ofWhat == "yellowrunesValue") {
            return l3Cost;
        }
        if ((yellowR - yellowRInit) == 2 && ofWhat == "yellowrunesValue") {
            return l4Cost;
        }
        if ((yellowR - yellowRInit) >= 3 && ofWhat == "yellowrunesValue") {
            return l5Cost;
        }


        // Reached for an unknown key or a negative difference. Because it returns 0, AddPoint
        // treats such a stat as affordable and AddPointConfirmed deducts nothing.
        print("Price not found!");
        return 0;
    }


    
}
