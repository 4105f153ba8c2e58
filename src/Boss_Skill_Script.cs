/*
 * Runs one boss's special skill as a countdown over game events. ActivateSkill reads bossID from
 * the Game Controller, shows that boss's skill sign and sets the countdown. CheckSkill is fed
 * event names, lowers the countdown by one on each event that boss reacts to, and calls UseSkill
 * when it reaches zero. UseSkill applies the boss's effect through Game_Controller and
 * SFX_Manager, then restores the countdown so the skill repeats. The three waiting icons show the
 * countdown from three down to zero, and DeactivateSkill hides everything and restores three.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using System.Collections;

public class Boss_Skill_Script : MonoBehaviour
{

    public Game_Controller gControl;
    public SFX_Manager sfxManager;
    public GameObject skillEffect;
    public Animator bossSkillAnims;
    public GameObject skillUsedEffect;
    public GameObject bossSkill001;
    public GameObject bossSkill002;
    public GameObject bossSkill003;
    public GameObject bossSkill004;
    public GameObject bossSkill005;
    public GameObject bossSkill006;
    public GameObject bossSkill007;
    public GameObject bossSkill008;
    public GameObject bossSkill009;
    public GameObject bossSkill010;
    public GameObject bossSkill011;
    public GameObject bossSkill012;
    public GameObject bossSkill013;
    public GameObject bossSkill014;
    public GameObject bossSkill015;
    public GameObject bossSkill016;
    /// <summary>
    /// Checked only in ActivateSkill; while false, ActivateSkill does nothing.
    /// </summary>
    public bool canBossSkill = true;
    public GameObject waitingTimeIco1;
    public GameObject waitingTimeIco2;
    public GameObject waitingTimeIco3;
    /// <summary>
    /// An active sign marks the skill as running. ActivateSkill replaces it with the current boss's
    /// object, and CheckSkill and DeactivateSkill read its activeSelf, so it must reference some
    /// object before the first call.
    /// </summary>
    public GameObject bossSkillSign;
    /// <summary>
    /// Refreshed only in ActivateSkill; CheckSkill and UseSkill branch on the stored value.
    /// </summary>
    public int bossID;
    public GameObject coinDown;
    /// <summary>
    /// Counts down to zero in CheckSkill; values 3, 2, 1 and 0 show that many waiting icons.
    /// </summary>
    public int waitingTime = 3; //Pocet hracu tahu pro vyuziti skillu

    void Start()
    {
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        sfxManager = GameObject.Find("SFX Manager").GetComponent<SFX_Manager>();
    }


    public void ActivateSkill(int id)
    {
        // Skips when a sign is already shown, so a repeated call does not reset a running
        // countdown.
        if (!bossSkillSign.activeSelf && canBossSkill)
        {
            // Read from the Game Controller on each activation, so a new boss gets its own sign
            // and event.
            bossID = GameObject.Find("Game Controller").GetComponent<Game_Controller>().bossID;
            print("Boss ID " + bossID);
            // Bosses 1 to 5 keep the current waitingTime, because DeactivateSkill and their
            // UseSkill branches restore 3. An ID outside 1 to 16 leaves the previous sign in place
            // and shows it again.
            if (bossID == 1)
            {
                bossSkillSign = bossSkill001;

            }
            else if (bossID == 2)
            {
                bossSkillSign = bossSkill002;

            }
            else if (bossID == 3)
            {
                bossSkillSign = bossSkill003;


            }
            else if (bossID == 4)
            {
                bossSkillSign = bossSkill004;

            }
            else if (bossID == 5)
            {
                bossSkillSign = bossSkill005;


            }
            else if (bossID == 6)
            {
                bossSkillSign = bossSkill006;
                waitingTime = 1;
            }
            else if (bossID == 7)
            {
                bossSkillSign = bossSkill007;
                waitingTime = 1;

            }
            else if (bossID == 8)
            {
                bossSkillSign = bossSkill008;
                waitingTime = 1;

            }
            else if (bossID == 9)
            {
                bossSkillSign = bossSkill009;
                waitingTime = 1;

            }
            else if (bossID == 10)
            {
                bossSkillSign = bossSkill010;
                waitingTime = 1;

            }
            else if (bossID == 11)
            {
                bossSkillSign = bossSkill011;
                waitingTime = 1;

            }
            else if (bossID == 12)
            {
                bossSkillSign = bossSkill012;
                waitingTime = 1;

            }
            else if (bossID == 13)
            {
                bossSkillSign = bossSkill013;
                waitingTime = 1;

            }
            else if (bossID == 14)
            {
                bossSkillSign = bossSkill014;
                waitingTime = 1;

            }
            else if (bossID == 15)
            {
                bossSkillSign = bossSkill015;
                waitingTime = 3;
            }
            else if (bossID == 16)
            {
                bossSkillSign = bossSkill016;


                waitingTime = 3;
            }

            bossSkillSign.SetActive(true);


            // Three or more lights all three icons; a negative value matches no branch and leaves
            // the icons as they are.
            if (waitingTime >= 3)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(true);
                waitingTimeIco3.SetActive(true);

            }
            else if (waitingTime == 2)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(true);
                waitingTimeIco3.SetActive(false);

            }
            else if (waitingTime == 1)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(false);
                waitingTimeIco3.SetActive(false);

            }
            else if (waitingTime == 0)
            {
                waitingTimeIco1.SetActive(false);
                waitingTimeIco2.SetActive(false);
                waitingTimeIco3.SetActive(false);

            }

        }
        else
        {
        }



    }

    public void DeactivateSkill()
    {
        if (bossSkillSign.activeSelf)
        {

            bossSkillSign.SetActive(false);
            waitingTimeIco1.SetActive(false);
            waitingTimeIco2.SetActive(false);
            waitingTimeIco3.SetActive(false);
            // Back to three, so the next boss in the 1 to 5 range, which does not set its own
            // value, starts from three.
            waitingTime = 3;
        }
        else
        {

        }
    }

    public void CheckSkill(string evnt)
    {
        //Zkontroluje zda-li se jedna o tep, ktery je cilem skillu
        bool goSkill = false;
        // Each boss listens to one kind of event. Bosses 8 to 14 also need conditions from the
        // Game Controller, such as the monster being neither hidden nor asleep, the hero having
        // defence above zero or attack above one, or power tiles in the room.
        if (bossID == 1 && evnt == "life")
        {
            goSkill = true;
        }
        else if ((bossID == 2) && (evnt == "bossattack"))
        {
            goSkill = true;
        }
        else if ((bossID == 3) && (evnt == "heroattack"))
        {
            goSkill = true;
        }
        else if ((bossID == 4) && (evnt == "heroshield"))
        {
            goSkill = true;
        }
        else if ((bossID == 5) && (evnt == "bosslife-"))
        {
            goSkill = true;
        }
        else if ((bossID == 6) && (evnt == "herolife+"))
        {
            goSkill = true;
        }
        else if ((bossID == 7) && (evnt == "bosssleep"))
        {
            goSkill = true;
        }
        else if ((bossID == 8) && (evnt == "cardplayed") && (!gControl.monsterHidden) && (!gControl.monsterSleep))
        {
            goSkill = true;
        }
        else if ((bossID == 9) && (evnt == "cardplayed") && (!gControl.monsterHidden) && (!gControl.monsterSleep))
        {
            goSkill = true;
        }
        else if ((bossID == 10) && (evnt == "cardplayed") && (!gControl.monsterHidden) && (!gControl.monsterSleep))
        {
            goSkill = true;
        }
        else if ((bossID == 11) && ((evnt == "tiletap") || (evnt == "attacktap") || (evnt == "cardplayed"))
            && (!gControl.monsterHidden) && (!gControl.monsterSleep))
        {
            goSkill = true;
        }
        else if ((bossID == 12) && ((evnt == "tiletap") || (evnt == "attacktap") || (evnt == "cardplayed"))
            && (!gControl.monsterHidden) && (!gControl.monsterSleep) && (gControl.pDValue > 0))
        {
            goSkill = true;
        }
        else if ((bossID == 13) && ((evnt == "tiletap") || (evnt == "attacktap") || (evnt == "cardplayed"))
            && (gControl.tpInRoom > 0))
        {
            goSkill = true;
        }
        else if ((bossID == 14) && (evnt == "bossattack") && (gControl.pAValue > 1))
        {
            goSkill = true;
        }
        else if ((bossID == 15) && (evnt == "bossattacktoanyone"))
        {
            goSkill = true;
        }
        else if ((bossID == 16) && (evnt == "heroshield"))
        {
            print("Event Heroshield");
            goSkill = true;
        }

        //Kdyz je splnena podminka snizi se odpocitavani do spusteni skillu o jedno
        if ((bossSkillSign.activeSelf) && (goSkill))
        {
            // Example for boss 1 starting at 3: three "life" events give 2, 1 and 0, and the third
            // one fires UseSkill, which sets 3 again.
            waitingTime--;

            // Clamps at zero; the icon branches below cover the values 0 to 3.
            if (waitingTime < 0)
            {
                waitingTime = 0;
            }

            if (waitingTime == 3)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(true);
                waitingTimeIco3.SetActive(true);

            }
            else if (waitingTime == 2)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(true);
                waitingTimeIco3.SetActive(false);

            }
            else if (waitingTime == 1)
            {
                waitingTimeIco1.SetActive(true);
                waitingTimeIco2.SetActive(false);
                waitingTimeIco3.SetActive(false);

            }
            else if (waitingTime == 0)
            {
                waitingTimeIco1.SetActive(false);
                waitingTimeIco2.SetActive(false);
                waitingTimeIco3.SetActive(false);

            }
        }

        // Only the skill's own event fires it, once, as its countdown ends: events raised by its
        // effect (the life it takes) do not fire it again.
        if ((bossSkillSign.activeSelf) && (goSkill) && (waitingTime == 0))
        {
            // UseSkill resets waitingTime itself, so the next matching event starts a fresh
            // countdown.
            UseSkill();
        }
        else
        {

        }




    }


    //Spusteni jednotlivych skillu bossu
    public void UseSkill()
    {
        //Spusti animaci pri pouziti skillu
        bossSkillAnims.SetTrigger("useSkill");


        //Zvuk skillu
        SoundsFX.Instance.Play("bossskill01");


        //Vytvori effekt pouziti skillu
        Destroy(Instantiate(skillUsedEffect, this.transform), 3f);

        // Each branch applies its boss's effect and sets the next countdown: 3 for bosses 1 to 5,
        // 15 and 16, and 1 for bosses 6 to 14.
        if (bossID == 1)
        {
            Instantiate(gControl.poisoning, GameObject.Find("Player Ico").transform);
            // Adds three to any poison already on the player, so repeated uses stack.
            gControl.pPoisoned = gControl.pPoisoned + 3;
            gControl.poisonCounter.SetActive(true);
            gControl.poisonCounterText.text = "" + gControl.pPoisoned;
            waitingTime = 3;
        }
        else if (bossID == 2)
        {
            // Coins are read straight from PlayerPrefs, so the theft changes the saved total.
            int kept = PlayerPrefs.GetInt("coins");

            // Integer division rounds the kept half down, so the taken half gets the odd coin: 7
            // coins keep 3 and lose 4, shown as "-4".
            kept /= 2;

            int taken = PlayerPrefs.GetInt("coins") - kept;

            PlayerPrefs.SetInt("coins", kept);
            gControl.UpdateCoins();
            BattlefieldInfoManager.Instance.CreateSmallText("-" + taken, GameObject.Find("CoinIco").transform.position);

            // The coin animation is only visual; the new balance was already saved above.
            StartCoroutine(CoinsTheft(taken));


            waitingTime = 3;
        }

        else if (bossID == 3)
        {
            Destroy(Instantiate(sfxManager.paralyzedSignal, GameObject.Find("Player Ico").transform), 3f);

            // Adds two to the paralysis counter, on top of any already set.
            gControl.pParalyzed = gControl.pParalyzed + 2;
            gControl.paralyzedCounter.SetActive(true);
            gControl.paralyzedCounterText.text = "" + gControl.pParalyzed;
            waitingTime = 3;
        }
        else if (bossID == 4)
        {
            gControl.ChangePlayerLife(-1, "sukubaskill");

            waitingTime = 3;
        }

        //TOTOM SE BOSS VAMPIRIZUJE
        else if (bossID == 5)
        {
            int addHealth = 1;
            int getHealth = 0; //Pocet TEPU o ktere oslabil savych hrdinu


            // Both sides must be alive; otherwise no life moves, and only the heart effect below
            // may show.
            if (gControl.playerLifeAmount > 0 && gControl.bossLifeAmount > 0)
            {


                GameObject bite1 = Instantiate(sfxManager.vampireBite, gControl.playerIco.transform);
                Quaternion rotation1 = bite1.transform.rotation;
                rotation1.y = 180;
                bite1.transform.rotation = rotation1;

                //Ubere hraci
                int targetLife = gControl.playerLifeAmount;

                // Takes at most addHealth from the target. With addHealth 1 and the player above
                // zero this is always 1, and the boss gains exactly what was taken.
                if (targetLife <= addHealth)
                {
                    getHealth = targetLife;
                }
                else
                {
                    getHealth = addHealth;
                }

                gControl.ChangePlayerLife(-getHealth, "VAMPIRISE");


                //Pricte bossovi
                gControl.ChangeBossLife(getHealth, "vampirisehero");


                if (gControl.mercenary)
                {
                    GameObject bite2 = Instantiate(sfxManager.vampireBite, gControl.mercenaryPrfb.transform);
                    Quaternion rotation2 = bite1.transform.rotation;
                    rotation2.y = 180;
                    bite2.transform.rotation = rotation2;

                    //Ubere mercovi
                    targetLife = gControl.merLifeAmount;

                    // For the mercenary, the cap yields its remaining life when that is 1 or less;
                    // for example, 0 life drains 0 and gives the boss nothing.
                    if (targetLife <= addHealth)
                    {
                        getHealth = targetLife;
                    }
                    else
                    {
                        getHealth = addHealth;
                    }
                    gControl.ChangeMercenaryLife(-getHealth, "VAMPIRISE");


                    //Pricte bossovi
                    gControl.ChangeBossLife(getHealth, "vampirisemercenary");

                }


            }


            // Shown only if the boss is still alive after the exchange.
            if (gControl.bossLifeAmount > 0)
            {

                Destroy(Instantiate(sfxManager.heartUp, GameObject.Find("Boss Statuses").transform), 3f);

            }
            waitingTime = 3;
        }

        else if (bossID == 6)
        {
            // Hires a minion and sets a one-event countdown, so every matching "herolife+" event
            // hires again.
            gControl.MinionControl("hire");
            waitingTime = 1;

        }
        else if (bossID == 7)
        {
            StartCoroutine(sfxManager.HADeffects("H", GameObject.Find("Boss Ico"), 1, GameObject.Find("Boss Skill").transform.position));
            int newLifeAmount = gControl.bossLifeAmount;
            newLifeAmount++;

            // Raises the maximum first when the heal would pass it: life 5 of max 5 becomes max 6
            // before ChangeBossLife adds 1.
            if (newLifeAmount > gControl.bossLifeAmountMax)
            {
                gControl.bossLifeAmountMax = newLifeAmount;
            }


            gControl.ChangeBossLife(1, "sleepheal");

            waitingTime = 1;

        }

        else if (bossID == 8)
        {
            StartCoroutine(sfxManager.HADeffects("A", GameObject.Find("Boss Ico"), 1, GameObject.Find("Boss Skill").transform.position));
            // With countdown 1, each card played while the monster is awake and visible adds one
            // boss attack.
            gControl.UpdateBossAttack(1);
            Instantiate(skillEffect, GameObject.Find("Attack Boss").transform);
            waitingTime = 1;

        }
        else if (bossID == 9)
        {
            StartCoroutine(sfxManager.HADeffects("H", GameObject.Find("Boss Ico"), 1, GameObject.Find("Boss Skill").transform.position));
            int newLifeAmount = gControl.bossLifeAmount;
            newLifeAmount++;

            if (newLifeAmount > gControl.bossLifeAmountMax)
            {
                gControl.bossLifeAmountMax = newLifeAmount;
            }


            gControl.ChangeBossLife(1, "bossskill");
            Instantiate(skillEffect, GameObject.Find("BossLife").transform);
            waitingTime = 1;
        }
        else if (bossID == 10)
        {
            StartCoroutine(sfxManager.HADeffects("D", GameObject.Find("Boss Ico"), 1, GameObject.Find("Boss Skill").transform.position));
            // Same pattern as boss 8, raising defence instead of attack.
            gControl.UpdateBossDeffense(1);
            Instantiate(skillEffect, GameObject.Find("Deffense Boss").transform);

            waitingTime = 1;
        }
        else if (bossID == 11)
        {


            //Pomuze jen kdyz neco ma, jinak maximalne informuje hrace
            //Vyrandomizuje pole barev
            string[] tcolor = new string[4] { "red", "green", "blue", "yellow" };
            // Fisher–Yates shuffle: Random.Range(0, i + 1) returns 0 to i, so every order is as
            // likely.
            for (int i = tcolor.Length - 1; i > 0; i--)
            {
                int r = Random.Range(0, i + 1);
                string tmp = tcolor[i];
                tcolor[i] = tcolor[r];
                tcolor[r] = tmp;
            }

            //Nasledne vybere jen takovou v poradi v jakem za sebou jsou, kterou ma hrac ve zdrojich vice nez 0
            string color = "nothing";
            // Takes the first colour in the shuffled order whose power is above zero, so each
            // colour the player holds is equally likely to lose one. With none, color stays
            // "nothing" and only a log is written.
            for (int i = 0; i < tcolor.Length; i++)
            {
                if (tcolor[i] == "red")
                {
                    if (gControl.tPowerRed > 0)
                    {
                        color = tcolor[i];
                        break;

                    }
                }
                else if (tcolor[i] == "green")
                {
                    if (gControl.tPowerGreen > 0)
                    {
                        color = tcolor[i];
                        break;


                    }
                }
                else if (tcolor[i] == "blue")
                {
                    if (gControl.tPowerBlue > 0)
                    {
                        color = tcolor[i];
                        break;


                    }
                }
                else if (tcolor[i] == "yellow")
                {
                    if (gControl.tPowerYellow > 0)
                    {
                        color = tcolor[i];
                        break;


                    }
                }

            }

            if (color == "red")
            {
                // ChangeTPower gets the resource name and a change of minus one; the bleeding
                // effect marks both the drained icon and the boss skill.
                gControl.ChangeTPower("TP Red", -1);

                Instantiate(gControl.bleeding, GameObject.Find("RedTPIco").transform);
                Instantiate(gControl.bleeding, GameObject.Find("Boss Skill").transform);
            }
            else if (color == "green")
            {
                gControl.ChangeTPower("TP Green", -1);
                Instantiate(gControl.bleeding, GameObject.Find("GreenTPIco").transform);
                Instantiate(gControl.bleeding, GameObject.Find("Boss Skill").transform);
            }
            else if (color == "blue")
            {
                gControl.ChangeTPower("TP Blue", -1);
                Instantiate(gControl.bleeding, GameObject.Find("BlueTPIco").transform);
                Instantiate(gControl.bleeding, GameObject.Find("Boss Skill").transform);
            }
            else if (color == "yellow")
            {
                gControl.ChangeTPower("TP Yellow", -1);
                Instantiate(gControl.bleeding, GameObject.Find("YellowTPIco").transform);
                Instantiate(gControl.bleeding, GameObject.Find("Boss Skill").transform);
            }
            else
            {
                print("Bossuv Skill nemohl nic odecist, hrac nema TP.");
            }


            waitingTime = 1;
        }
        else if (bossID == 12)
        {
            if (gControl.pDValue > 0)
            {
                Instantiate(gControl.shieldBlock, gControl.pDeff.transform);
            }
            print(gControl.pDValue);
            // Integer division gives one point plus one per full 20 of defence: 45 loses 3, and 19
            // loses 1.
            int loss = (gControl.pDValue / 20) + 1;
            gControl.UpdatePlayerDeffense(-loss);
            waitingTime = 1;

        }
        else if (bossID == 13)
        {
            //Ujme útok pouze jednomu TP v rade
            gControl.tilesManager.OneRoomTPminus();
            waitingTime = 1;



        }
        else if (bossID == 14)
        {

            if (gControl.pAValue > 1)
            {
                Instantiate(gControl.swordCrack, gControl.pAttack.transform);
            }
            print(gControl.pAValue);
            // A quarter of attack plus one, cut toward zero by the int cast: attack 6 gives 2.5
            // and loses 2, and attack 2 gives 1.5 and loses 1.
            float loss = (gControl.pAValue * 0.25f) + 1f;
            print(loss);
            gControl.UpdatePlayerAttack(-(int)loss);
            waitingTime = 1;

        }
        else if (bossID == 15)
        {
            // Plays the attack clip on the object tagged "boss" directly and returns it to looping
            // Idle1 when the clip completes.
            GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Attack", false).Complete += delegate
            {
                GameObject.FindGameObjectWithTag("boss").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Idle1", true);
            };
            SoundsFX.Instance.Play("fireball01");
            // The fire effect is removed after 5 seconds, but the damage below is applied at once,
            // not when the clip ends.
            Destroy(Instantiate(sfxManager.dragonfire01, GameObject.Find("Boss Ico").transform), 5f);
            gControl.ChangePlayerLife(-3, "dragonfire");
            if (gControl.mercenary)
            {
                gControl.ChangeMercenaryLife(-3, "dragonfire");
            }
            waitingTime = 3;
        }
        else if (bossID == 16)
        {
            SoundsFX.Instance.Play("monsterlaugh01");
            // Needs an object named "Minion" with Minion_Script in the scene; the current minion
            // is destroyed before a new one is hired.
            GameObject.Find("Minion").GetComponent<Minion_Script>().DestroyMinion();
            gControl.MinionControl("hire");
            waitingTime = 3;
        }
        //Resetuje odpocet skillu, aby se dal pouzit nasledujici kolo

        if (waitingTime >= 3)
        {
            // Same icon mapping as in ActivateSkill, now showing the countdown just set; for a
            // bossID outside 1 to 16, waitingTime stays 0 and no icons show.
            waitingTimeIco1.SetActive(true);
            waitingTimeIco2.SetActive(true);
            waitingTimeIco3.SetActive(true);

        }
        else if (waitingTime == 2)
        {
            waitingTimeIco1.SetActive(true);
            waitingTimeIco2.SetActive(true);
            waitingTimeIco3.SetActive(false);

        }
        else if (waitingTime == 1)
        {
            waitingTimeIco1.SetActive(true);
            waitingTimeIco2.SetActive(false);
            waitingTimeIco3.SetActive(false);

        }
        else if (waitingTime == 0)
        {
            waitingTimeIco1.SetActive(false);
            waitingTimeIco2.SetActive(false);
            waitingTimeIco3.SetActive(false);

        }
    }
    /// <summary>
    /// Started by the boss 2 branch; it runs over several frames while the game continues.
    /// </summary>
    public IEnumerator CoinsTheft(int howMuch)
    {
        // Spawns at most five falling coins however many were taken, each with a sound and a
        // random pause of 0 to 0.2 seconds.
        if (howMuch > 5) howMuch = 5;
        for (int i = 1; i <= howMuch; i++)
        {
            Instantiate(coinDown, GameObject.Find("CoinIco").transform);
            SoundsFX.Instance.Play("coin01");
            yield return new WaitForSeconds(Random.Range(0, 0.2f));
        }
        yield return null;
    }
}
