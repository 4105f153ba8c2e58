/*
 * Runs the main menu scene. It shows and hides the hero select, trophies, shop, options and
 * load-form panels, and reads saved progress from PlayerPrefs to set up the portals and the
 * tutorial block. Scene changes go through the object named "Scene Loader". A "saveContinue" above
 * zero sends both the hero and trophies buttons to the load form. From there, ContinueAdventure
 * resumes the run, while ClearAdventure drops it and reopens the panel named by loadFormFrom. Each
 * deck string is counted by NoZerosInString, and SelectHero starts a run only when the chosen deck
 * has at least 15 cards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_Manager : MonoBehaviour
{
    public GameObject portalLeftUndiscovered;
    public GameObject portalLeftDiscovered;
    public GameObject portalRightUndiscovered;
    public GameObject portalRightDiscovered;
    public GameObject tutorialButton;
    public GameObject TutorialButtonBlock;


    /// <summary>
    /// Escape quits the application only while this equals "main" and the cards panel is inactive.
    /// </summary>
    public string inMenu = "main";

    public GameObject buttonManager;

    public GameObject cardsManagerUI;

    public GameObject selectHeroMenu, trophiesMenu, shopMenu, mainMenu, optionsMenu;
    public GameObject loadForm;
    /// <summary>
    /// Holds "heroes" or "trophies". It is set when the load form opens, and ClearAdventure reads
    /// it to return to the panel that opened the form.
    /// </summary>
    public string loadFormFrom = "heroes";

    public GameObject barbarDeckBtn, thiefDeckBtn, sorcererDeckBtn, paladinDeckBtn;

    /// <summary>
    /// Labels that show each hero's deck count as "n/15". HeroMenuOn fills them and colors them.
    /// </summary>
    public Text cardsBarbar, cardsThief, cardsSorcerer, cardsPaladin;

    void Start()
    {
        print("Total Score: " + PlayerPrefs.GetInt("totalScore"));
        
        //portal02
        print("Nastaveni portalu " + PlayerPrefs.GetString("bosses")[15]);
        // Compares the character at index 15 of "bosses" as a char, so '2' or any later character
        // shows the discovered left portal. The string must have at least 16 characters, and the
        // print above also indexes it.
        if(PlayerPrefs.GetString("bosses")[15] >= '2') {
            portalLeftUndiscovered.SetActive(false);
            portalLeftDiscovered.SetActive(true);
        }

        // The value 1 shows the block over the tutorial button. Any other value, including 0 for a
        // missing key, hides it.
        if(PlayerPrefs.GetInt("Tutorial") == 1) {
                TutorialButtonBlock.SetActive(true);
            } else {
                TutorialButtonBlock.SetActive(false);
            }
            
        // The flag is set back to "no" first, so the hero menu opens automatically only once.
        // HeroMenuOn still loads the Tutorial scene instead if "Tutorial" is 1.
        if(PlayerPrefs.GetString("TutorialDone") == "yes") {
            PlayerPrefs.SetString("TutorialDone", "no");
            HeroMenuOn();
        }
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so a held key acts once.
        if (Input.GetKeyDown("escape"))
        {
            // An open cards panel takes priority, so Escape returns to the main menu through
            // Buttons_Manager instead of quitting.
            if(cardsManagerUI.activeSelf == true) {
                buttonManager.GetComponent<Buttons_Manager>().ToMainMenu();
            } else if(inMenu == "main") {
                print("QUIT");
                Application.Quit();
            }
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ResetAll()
    {
        GameObject.Find("SoundsFX").GetComponent<SoundsFX>().Play("confirm01");
        // Deletes each listed key. Keys not named here, such as other boss or dungeon numbers,
        // survive the reset.
        PlayerPrefs.DeleteKey("boss01");
        PlayerPrefs.DeleteKey("boss02");
        PlayerPrefs.DeleteKey("boss03");
        PlayerPrefs.DeleteKey("boss04");
        PlayerPrefs.DeleteKey("boss05");
        PlayerPrefs.DeleteKey("boss06");
        PlayerPrefs.DeleteKey("boss07");
        PlayerPrefs.DeleteKey("boss08");
        PlayerPrefs.DeleteKey("boss09");
        PlayerPrefs.DeleteKey("boss10");
        PlayerPrefs.DeleteKey("boss11");
        PlayerPrefs.DeleteKey("boss12");
        PlayerPrefs.DeleteKey("boss13");
        PlayerPrefs.DeleteKey("boss14");
        PlayerPrefs.DeleteKey("boss15");
        PlayerPrefs.DeleteKey("boss16");

        PlayerPrefs.DeleteKey("totalScore");
        PlayerPrefs.DeleteKey("barbarLevels");
        PlayerPrefs.DeleteKey("sorcererLevels");
        PlayerPrefs.DeleteKey("thiefLevels");
        PlayerPrefs.DeleteKey("paladynLevels");
        PlayerPrefs.DeleteKey("saveContinue");
        PlayerPrefs.DeleteKey("gemsSave");
        PlayerPrefs.DeleteKey("cardsCollSave");
        PlayerPrefs.DeleteKey("savedng001");
        PlayerPrefs.DeleteKey("savedng002");
        PlayerPrefs.DeleteKey("savedng003");
        PlayerPrefs.DeleteKey("savedng004");
        PlayerPrefs.DeleteKey("savedng005");
        PlayerPrefs.DeleteKey("saveRoom");
        PlayerPrefs.DeleteKey("usedTunnels");
        PlayerPrefs.DeleteKey("saveCoins");
        PlayerPrefs.DeleteKey("saveRed");
        PlayerPrefs.DeleteKey("saveGreen");
        PlayerPrefs.DeleteKey("saveBlue");
        PlayerPrefs.DeleteKey("saveYellow");
        PlayerPrefs.DeleteKey("HeroType");
        PlayerPrefs.DeleteKey("saveHeroLife");
        PlayerPrefs.DeleteKey("saveHeroMaxLife");
        PlayerPrefs.DeleteKey("saveHeroAttack");
        PlayerPrefs.DeleteKey("saveHeroDeffense");
        PlayerPrefs.DeleteKey("saveHeroPosion");
        PlayerPrefs.DeleteKey("saveHeroParalyse");
        PlayerPrefs.DeleteKey("saveHeroReflection");
        PlayerPrefs.DeleteKey("saveHeroHealing");
        PlayerPrefs.DeleteKey("saveMercsLife");
        PlayerPrefs.DeleteKey("saveMercsMaxLife");
        PlayerPrefs.DeleteKey("saveMercsAttack");
        PlayerPrefs.DeleteKey("saveMercsDeffense");
        PlayerPrefs.DeleteKey("saveBossLife");
        PlayerPrefs.DeleteKey("saveBossAttack");
        PlayerPrefs.DeleteKey("saveBossDeffense");
        PlayerPrefs.DeleteKey("saveBossLifeBonus");
        PlayerPrefs.DeleteKey("saveBossAttackBonus");
        PlayerPrefs.DeleteKey("saveBossDeffenseBonus");
        PlayerPrefs.DeleteKey("savecoinsRecord");
        PlayerPrefs.DeleteKey("saveteethRecord");
        PlayerPrefs.DeleteKey("savetilesRecord");
        PlayerPrefs.DeleteKey("savekillsRecord");
        PlayerPrefs.DeleteKey("saveroomsRecord");
        PlayerPrefs.DeleteKey("savelootRecord");
        PlayerPrefs.DeleteKey("savelostlifesRecord");
        PlayerPrefs.DeleteKey("savedamageRecord");

        // Sound and music switches and both tutorial flags are removed as well as game progress.
        PlayerPrefs.DeleteKey("MusicOn");
        PlayerPrefs.DeleteKey("SoundsOn");
        PlayerPrefs.DeleteKey("Tutorial");
        PlayerPrefs.DeleteKey("TutorialDone");
        PlayerPrefs.DeleteKey("bosses");

        PlayerPrefs.DeleteKey("SelectedHero");
        PlayerPrefs.DeleteKey("scoreRecord");
        PlayerPrefs.DeleteKey("bonusRecord");
        PlayerPrefs.DeleteKey("coinsRecord");
        PlayerPrefs.DeleteKey("teethRecord");
        PlayerPrefs.DeleteKey("tilesRecord");
        PlayerPrefs.DeleteKey("killsRecord");
        PlayerPrefs.DeleteKey("roomsRecord");
        PlayerPrefs.DeleteKey("lootRecord");
        PlayerPrefs.DeleteKey("lostlifesRecord");
        PlayerPrefs.DeleteKey("damageRecord");

        PlayerPrefs.DeleteKey("dead");
        PlayerPrefs.DeleteKey("Dungeon");
        PlayerPrefs.DeleteKey("coins");
        PlayerPrefs.DeleteKey("gems");
        PlayerPrefs.DeleteKey("dng001");
        PlayerPrefs.DeleteKey("dng002");
        PlayerPrefs.DeleteKey("dng003");
        PlayerPrefs.DeleteKey("dng004");
        PlayerPrefs.DeleteKey("dng005");
        PlayerPrefs.DeleteKey("tunnels01");
        PlayerPrefs.DeleteKey("RoomMaximum");
        PlayerPrefs.DeleteKey("hero");
        PlayerPrefs.DeleteKey("cardsColl1");
        PlayerPrefs.DeleteKey("cardsColl2");
        PlayerPrefs.DeleteKey("cardsDeck1");
        PlayerPrefs.DeleteKey("cardsDeck2");
        PlayerPrefs.DeleteKey("cardsDeck3");
        PlayerPrefs.DeleteKey("cardsDeck4");
        
        // The scene loads only after all deletions, so in Initial every listed key is absent and
        // PlayerPrefs getters return their defaults (0 or "").
        SceneManager.LoadScene("Initial");

    }

    public void LoadScene(string scene)
    {
        SoundsFX.Instance.Play("confirm01");
        // Needs an object named "Scene Loader" that has a scene_loader component. GameObject.Find
        // looks it up by that exact name.
        GameObject.Find("Scene Loader").GetComponent<scene_loader>().LoadScene(scene);
    }

    public void LoadDungeon(string dungeon)
    {
        SoundsFX.Instance.Play("dooropen02");
        // The dungeon name is written before the scene change, so it is already in PlayerPrefs
        // when Game loads.
        PlayerPrefs.SetString("Dungeon", dungeon);
        GameObject.Find("Scene Loader").GetComponent<scene_loader>().LoadScene("Game");
    }

    public void TurnOffLoadForm()
    {
        SoundsFX.Instance.Play("confirm01");
        loadForm.SetActive(false);
    }

    public void ContinueAdventure()
    {
        // Copies the saved gems and card collection back into the live keys. "saveContinue" is
        // left as it is, so the load form will appear again until the run is cleared.
        PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gemsSave"));
        PlayerPrefs.SetString("cardsColl1", PlayerPrefs.GetString("cardsCollSave"));
        SoundsFX.Instance.Play("confirm01");
        LoadScene("Game");
    }

    public void ClearAdventure()
    {
        SoundsFX.Instance.Play("confirm01");
        // Keeps the higher room count. For example, with saveContinue 7 and RoomMaximum 5,
        // RoomMaximum becomes 7. Then saveContinue is set to 0, so the next menu call skips the
        // form.
        if ((PlayerPrefs.GetInt("saveContinue") > PlayerPrefs.GetInt("RoomMaximum")))
        {
            PlayerPrefs.SetInt("RoomMaximum", PlayerPrefs.GetInt("saveContinue"));
        }
        PlayerPrefs.SetInt("saveContinue", 0);
        loadForm.SetActive(false);

        // Any value other than "heroes" opens the trophies panel.
        if(loadFormFrom == "heroes") {
            HeroMenuOn();
        } else {
            ShowTrophiesInMenu();
        }
    }

    public void HeroMenuOn()
    {
        // Checked first, so while "Tutorial" is 1 neither the load form nor the hero menu appears.
        if(PlayerPrefs.GetInt("Tutorial") == 1) {LoadScene("Tutorial"); return;}
        // A pending saved run blocks the hero menu until the player continues or clears it on the
        // load form.
        if (PlayerPrefs.GetInt("saveContinue") > 0)
        {
            loadFormFrom = "heroes";
            loadForm.SetActive(true);
        }
        else
        {
            SoundsFX.Instance.Play("confirm01");

            // Works as a toggle: calling it again while the menu is open closes it without
            // recounting the decks.
            if (selectHeroMenu.activeSelf == false)
            {
                selectHeroMenu.SetActive(true);

                // Fewer than 15 cards shows red and 15 or more shows green. For example, deck
                // "120003" has 3 non-'0' characters, so it is red. A missing key reads as "",
                // which counts as 0.
                if (NoZerosInString(PlayerPrefs.GetString("cardsDeck1")) < 15)
                    cardsBarbar.color = Color.red;
                else
                    cardsBarbar.color = Color.green;

                if (NoZerosInString(PlayerPrefs.GetString("cardsDeck2")) < 15)
                    cardsThief.color = Color.red;
                else
                    cardsThief.color = Color.green;


                if (NoZerosInString(PlayerPrefs.GetString("cardsDeck3")) < 15)
                    cardsSorcerer.color = Color.red;
                else
                    cardsSorcerer.color = Color.green;


                if (NoZerosInString(PlayerPrefs.GetString("cardsDeck4")) < 15)
                    cardsPaladin.color = Color.red;
                else
                    cardsPaladin.color = Color.green;

                        

                // Each deck is counted again for its label, so a deck with 17 cards shows "17/15".
                cardsBarbar.text = "" + NoZerosInString(PlayerPrefs.GetString("cardsDeck1")) + "/15";
                cardsThief.text = "" + NoZerosInString(PlayerPrefs.GetString("cardsDeck2")) + "/15";
                cardsSorcerer.text = "" + NoZerosInString(PlayerPrefs.GetString("cardsDeck3")) + "/15";
                cardsPaladin.text = "" + NoZerosInString(PlayerPrefs.GetString("cardsDeck4")) + "/15";
            }
            else
                selectHeroMenu.SetActive(false);
        }
    }

    public void OptionsMenuOnOff()
    {
        print("Options Menu");
        SoundsFX.Instance.Play("unfold");
        if (optionsMenu.activeSelf == false)
        {
            optionsMenu.SetActive(true);
            mainMenu.SetActive(false);
        }
        else
        {
            optionsMenu.SetActive(false);
            mainMenu.SetActive(true);
            // Calling Start again reapplies the portal and tutorial-block state from PlayerPrefs.
            // If "TutorialDone" is "yes", it also opens the hero menu.
            Start();
        }
    }

    public void SelectHero(string hero)
    {
        // "hero" is saved before the deck check, so a rejected selection still overwrites it.
        PlayerPrefs.SetString("hero", hero);
        int deckSize = 0;
        if (hero == "barbar")
        {
            deckSize = NoZerosInString(PlayerPrefs.GetString("cardsDeck1"));
        }
        if (hero == "thief")
        {
            deckSize = NoZerosInString(PlayerPrefs.GetString("cardsDeck2"));
        }
        if (hero == "sorcerer")
        {
            deckSize = NoZerosInString(PlayerPrefs.GetString("cardsDeck3"));
        }       
        if (hero == "paladin")
        {
            deckSize = NoZerosInString(PlayerPrefs.GetString("cardsDeck4"));
        }

        // At least 15 cards are needed; a hero name that matches none of the four branches leaves
        // deckSize at 0 and fails the check.
        if (deckSize > 14)
        {
            // A successful selection always starts from dungeon "dng001", whatever "Dungeon" held
            // before.
            GameObject.Find("Select Hero").GetComponent<Select_Hero_Manager>().selected = true;
            SoundsFX.Instance.Play("dooropen02");
            PlayerPrefs.SetString("Dungeon", "dng001");
            GameObject.Find("Scene Loader").GetComponent<scene_loader>().LoadScene("Game");
        }
        else
        {
            SoundsFX.Instance.Play("incorrect01");
            if (hero == "barbar")
            {
                StartCoroutine(ItemShake(barbarDeckBtn));
                // The red text shows how many cards are missing. For example, 12 cards shows "-3".
                BattlefieldInfoManager.Instance.CreateRedText("-" + (15 - NoZerosInString(PlayerPrefs.GetString("cardsDeck1"))),
                    barbarDeckBtn.transform.position);
            }
            else if (hero == "thief")
            {
                StartCoroutine(ItemShake(thiefDeckBtn));
                BattlefieldInfoManager.Instance.CreateRedText("-" + (15 - NoZerosInString(PlayerPrefs.GetString("cardsDeck2"))),
                    thiefDeckBtn.transform.position);
            }
            else if (hero == "sorcerer")
            {
                StartCoroutine(ItemShake(sorcererDeckBtn));
                BattlefieldInfoManager.Instance.CreateRedText("-" + (15 - NoZerosInString(PlayerPrefs.GetString("cardsDeck3"))),
                    sorcererDeckBtn.transform.position);
            }
            else if (hero == "paladin")
            {
                StartCoroutine(ItemShake(paladinDeckBtn));
                BattlefieldInfoManager.Instance.CreateRedText("-" + (15 - NoZerosInString(PlayerPrefs.GetString("cardsDeck4"))),
                    paladinDeckBtn.transform.position);
            }

        }
    }

    /// <summary>
    /// Counts every character that is not '0'. The menu uses this count as the number of cards in a
    /// deck string. For example, "0a0b" gives 2, and "" gives 0.
    /// </summary>
    public int NoZerosInString(string deck)
    {
        int nozeros = 0;
        for (int i = 0; i < deck.Length; i++)
        {
            if (deck[i] != '0')
            {
                nozeros++;
            }
        }
        return nozeros;
    }

    public void ShowTrophiesInMenu()
    {
        print("Showing trophies");
        SoundsFX.Instance.Play("confirm01");
        // The same pending-save check as in HeroMenuOn. Recording "trophies" makes ClearAdventure
        // return here, and the confirm sound above plays in both branches.
        if (PlayerPrefs.GetInt("saveContinue") > 0)
        {
            loadFormFrom = "trophies";
            loadForm.SetActive(true);
        }
        else
        {
            mainMenu.SetActive(false);
            trophiesMenu.SetActive(true);
            // Destroys the active objects tagged "symbolplus" that exist when the trophies panel
            // opens.
            GameObject[] pluses = GameObject.FindGameObjectsWithTag("symbolplus");
            for (int i = 0; i < pluses.Length; i++)
            {
                Destroy(pluses[i]);
            }
        }
    }

    public void CloseTrophiesMenu()
    {
        print("Closing trophies");
        SoundsFX.Instance.Play("confirm01");
        mainMenu.SetActive(true);
        trophiesMenu.SetActive(false);
    }

    public void ShowShop()
    {
        print("Showing Shop");
        SoundsFX.Instance.Play("confirm01");
        mainMenu.SetActive(false);
        shopMenu.SetActive(true);
    }

    public void CloseShop()
    {
        print("Closing Shop");
        SoundsFX.Instance.Play("confirm01");
        mainMenu.SetActive(true);
        shopMenu.SetActive(false);
    }

    public void UnderConstructionButton() {
        print("Ve vystavbe!");
        // Shows the "underconstruct" text from I18n.Fields at the position of the discovered left
        // portal.
        BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["underconstruct"],portalLeftDiscovered.transform.position);
    }

    /// <summary>
    /// Gives five random tilts of up to 7 degrees, each eased back toward zero rotation for about
    /// 0.2 seconds, and then sets the rotation back to zero.
    /// </summary>
    public System.Collections.IEnumerator ItemShake(GameObject item) {
        // The easing target is the identity rotation, not the rotation at the start, which a shake
        // still running may have tilted; the rotation is set to it after the loop ends.
        Quaternion uprightRotation = Quaternion.identity;
        // Each pass adds a new random tilt on top of any tilt left over from the previous pass.
        for (int n = 0; n < 5; n++) {
            item.transform.Rotate(0.0f, 0.0f, Random.Range(-7.0f, 7.0f));
            float t = 0.0f;
            do
            {
                if (item) { //kvuli pripadne destrukci predku. APPLICATION WAS EXITED PREMATURELY -> pokud by uplynul cas coroutinw a object by byl zničen.
                    // Each frame closes 10% of the remaining angle. A 7° tilt falls to about 7 ×
                    // 0.9^12 ≈ 2° after 12 frames, which is roughly 0.2 s at 60 frames per second.
                    item.transform.rotation = Quaternion.Lerp(item.transform.rotation, uprightRotation, 0.1f);
                }
                // Because t grows with frame time, each pass lasts about 0.2 s, but the fixed 0.1
                // per frame means how far the tilt recovers depends on the frame count.
                t += Time.deltaTime * 1f; // delka otaceni
                yield return null;
            } while (t < 0.2f); //delka jundani do stran
        }
        // Snaps to exactly upright, removing the small tilt the last easing pass leaves behind.
        item.transform.rotation = uprightRotation;
        yield return null;
    }

}
