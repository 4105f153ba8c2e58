/*
 * Manages one trophy slot from two PlayerPrefs records: the "bosses" string, whose character at
 * bossID - 1 holds the trophy state, and an int key "bossNN" that holds a pending bonus. Start and
 * Update act only in the scene named Menu. Start reads both records, shows or hides the trophy,
 * and creates a button when a bonus can be claimed; clicking it calls AddBonusTeeth and then
 * RemoveButton. AddBonusTeeth stores the gems, sets the state character to 51 and zeroes the
 * pending key. Update then ticks the on-screen counter up toward the stored total.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Trophy_Script : MonoBehaviour
{
    /// <summary>
    /// 1-based boss index into "bosses" and the "bossNN" keys. Values outside 1 to 16 pick up no
    /// pending bonus.
    /// </summary>
    public int bossID;
    /// <summary>
    /// Base bonus set in the inspector. Start adds the pending bossNN value to it, and a claim at
    /// state 50 pays this sum.
    /// </summary>
    public int bonus;
    public GameObject gemIco;
    /// <summary>
    /// Gem count currently displayed. It starts from the stored value, and Update raises it toward
    /// PlayerPrefs "gems".
    /// </summary>
    public int gems;

    /// <summary>
    /// Earliest Time.time at which the counter may tick again.
    /// </summary>
    private float timer;
    public GameObject container;
    public GameObject shadow;

    public GameObject bonusButton;
    public GameObject canvasForButt;
    public GameObject stamp;


    // Use this for initialization
    void Start()
    {

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
        {
            timer = Time.time;
            timer += 0.1f;

            gems = PlayerPrefs.GetInt("gems");

            GameObject.Find("Gems Counter").GetComponent<UnityEngine.UI.Text>().text = "" +

                PlayerPrefs.GetInt("gems");

            string bosses = PlayerPrefs.GetString("bosses");
            print(bosses);

            StringBuilder b = new StringBuilder(bosses);
            // The string must have at least bossID characters, or this index and the state checks
            // below throw.
            print(b[bossID - 1]);

            // Pending bonus for this boss; an unset key reads as 0.
            int bonusPlus = 0;

            if (bossID == 1)
            {
                bonusPlus += PlayerPrefs.GetInt("boss01");
            }
            else if (bossID == 2)
            {
                bonusPlus += PlayerPrefs.GetInt("boss02");
            }
            else if (bossID == 3)
            {
                bonusPlus += PlayerPrefs.GetInt("boss03");
            }
            else if (bossID == 4)
            {
                bonusPlus += PlayerPrefs.GetInt("boss04");
            }
            else if (bossID == 5)
            {
                bonusPlus += PlayerPrefs.GetInt("boss05");
            }
            else if (bossID == 6)
            {
                bonusPlus += PlayerPrefs.GetInt("boss06");
            }
            else if (bossID == 7)
            {
                bonusPlus += PlayerPrefs.GetInt("boss07");
            }
            else if (bossID == 8)
            {
                bonusPlus += PlayerPrefs.GetInt("boss08");
            }
            else if (bossID == 9)
            {
                bonusPlus += PlayerPrefs.GetInt("boss09");
            }
            else if (bossID == 10)
            {
                bonusPlus += PlayerPrefs.GetInt("boss10");
            }
            else if (bossID == 11)
            {
                bonusPlus += PlayerPrefs.GetInt("boss11");
            }
            else if (bossID == 12)
            {
                bonusPlus += PlayerPrefs.GetInt("boss12");
            }
            else if (bossID == 13)
            {
                bonusPlus += PlayerPrefs.GetInt("boss13");
            }
            else if (bossID == 14)
            {
                bonusPlus += PlayerPrefs.GetInt("boss14");
            }
            else if (bossID == 15)
            {
                bonusPlus += PlayerPrefs.GetInt("boss15");
            }
            else if (bossID == 16)
            {
                bonusPlus += PlayerPrefs.GetInt("boss16");
            }
            bonus += bonusPlus;


            // State codes: below 50 hides the trophy, exactly 50 offers base plus pending, and
            // above 50 offers only the pending amount, or no button once that is 0. Example: with
            // bonus 5, boss03 = 2 and state 50, the button reads "+7". After the claim the state
            // is 51 and boss03 is 0, so the next Start shows the trophy with no button.
            if (b[bossID - 1] < 50)
            {
                print("trofej c. " + bossID + "jeste nemas");
                container.SetActive(false);
                shadow.SetActive(false);
            }
            else if (b[bossID - 1] == 50)
            {
                print("trofej c. " + bossID + "jiz vlastnis a muzes vybrat bonus");
                container.SetActive(true);
                shadow.SetActive(true);

                GameObject tlacitko = Instantiate(bonusButton,
                    canvasForButt.transform);
                //button name
                tlacitko
                .transform.Find("Bonus Text").gameObject
                .GetComponent<UnityEngine.UI.Text>().text = "+" + bonus;

                // Listeners run in the order they were added, so the gems are granted before the
                // button is destroyed. This delegate reads the bonus field at the moment of the
                // click.
                tlacitko
                .GetComponent<UnityEngine.UI.Button>()
                .onClick.AddListener(
                delegate { AddBonusTeeth(bonus); });

                tlacitko
                .GetComponent<UnityEngine.UI.Button>()
                .onClick.AddListener(
                delegate { RemoveButton(tlacitko); });

            }
            else if (b[bossID - 1] > 50 && bonusPlus > 0)
            {
                print("trofej c. " + bossID + "jiz vlastnis a muzes vybrat bonus");
                container.SetActive(true);
                shadow.SetActive(true);

                GameObject tlacitko = Instantiate(bonusButton,
                    canvasForButt.transform);
                //button name
                tlacitko
                .transform.Find("Bonus Text").gameObject
                .GetComponent<UnityEngine.UI.Text>().text = "+" + bonusPlus;

                tlacitko
                .GetComponent<UnityEngine.UI.Button>()
                .onClick.AddListener(
                delegate
                {
                    AddBonusTeeth(bonusPlus);
                });

                tlacitko
                .GetComponent<UnityEngine.UI.Button>()
                .onClick.AddListener(
                delegate { RemoveButton(tlacitko); });



            }
            else if (b[bossID - 1] > 50 && bonusPlus == 0)
            {
                print("trofej c. " + bossID + "jiz vlastnis a bonus uz jis vybral");
                container.SetActive(true);
                shadow.SetActive(true);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu")
        {
            // Adds one gem to the display every 0.2 s, starting 0.1 s after Start, until it
            // matches the stored total. A claim of 7 therefore takes about 1.4 s to show fully.
            if (Time.time > timer && gems < PlayerPrefs.GetInt("gems"))
            {
                gems++;
                GameObject.Find("Gems Counter").GetComponent<UnityEngine.UI.Text>().text = "" + gems;
                timer = Time.time + 0.2f;
            }
        }

    }

    private void TakeYourBonus()
    {
        string bosses = PlayerPrefs.GetString("bosses");

        StringBuilder b = new StringBuilder(bosses);

        if (b[bossID] < 50)
        {
            print("ZISKANA TROFEJ!");
            SoundsFX.Instance.Play("celebration01");
            b[bossID] = (char)50;
            bosses = b.ToString();
            PlayerPrefs.SetString("bosses", bosses);

        }
    }

    /// <summary>
    /// Adds howmuch to the stored "gems" at once and sets the state character to 51, so Start stops
    /// offering the base bonus. It also zeroes the bossNN key, so no pending amount is offered
    /// until that key grows again. It then starts the icon animation; Update makes the counter
    /// catch up.
    /// </summary>
    public void AddBonusTeeth(int howmuch)
    {
        int gems = PlayerPrefs.GetInt("gems");
        gems += howmuch;
        PlayerPrefs.SetInt("gems", gems);

        string bosses = PlayerPrefs.GetString("bosses");
        StringBuilder b = new StringBuilder(bosses);
        print("BONUS VYBRAN! Boss c." + (b[bossID - 1]));
        SoundsFX.Instance.Play("celebration01");
        b[bossID - 1] = (char)51;
        bosses = b.ToString();
        PlayerPrefs.SetString("bosses", bosses);

        if (bossID == 1)
        {
            PlayerPrefs.SetInt("boss01", 0);
        }
        else if (bossID == 2)
        {
            PlayerPrefs.SetInt("boss02", 0);
        }
        else if (bossID == 3)
        {
            PlayerPrefs.SetInt("boss03", 0);
        }
        else if (bossID == 4)
        {
            PlayerPrefs.SetInt("boss04", 0);
        }
        else if (bossID == 5)
        {
            PlayerPrefs.SetInt("boss05", 0);
        }
        else if (bossID == 6)
        {
            PlayerPrefs.SetInt("boss06", 0);
        }
        else if (bossID == 7)
        {
            PlayerPrefs.SetInt("boss07", 0);
        }
        else if (bossID == 8)
        {
            PlayerPrefs.SetInt("boss08", 0);
        }
        else if (bossID == 9)
        {
            PlayerPrefs.SetInt("boss09", 0);
        }
        else if (bossID == 10)
        {
            PlayerPrefs.SetInt("boss10", 0);
        }
        else if (bossID == 11)
        {
            PlayerPrefs.SetInt("boss11", 0);
        }
        else if (bossID == 12)
        {
            PlayerPrefs.SetInt("boss12", 0);
        }
        else if (bossID == 13)
        {
            PlayerPrefs.SetInt("boss13", 0);
        }
        else if (bossID == 14)
        {
            PlayerPrefs.SetInt("boss14", 0);
        }
        else if (bossID == 15)
        {
            PlayerPrefs.SetInt("boss15", 0);
        }
        else if (bossID == 16)
        {
            PlayerPrefs.SetInt("boss16", 0);
        }


        StartCoroutine(GemsUpEffects(howmuch));
    }

    /// <summary>
    /// The stamp is created under the button to take its position, then reparented to this object
    /// so that destroying the button does not remove it as well.
    /// </summary>
    public void RemoveButton(GameObject removeThis)
    {
        SoundsFX.Instance.Play("confirm01");
        GameObject oki = Instantiate(stamp, removeThis.transform);
        oki.transform.SetParent(transform);
        Destroy(removeThis);
    }

    /// <summary>
    /// Waits 0.5 s, then spawns one icon per gem at this object's position, each aimed at the
    /// "GemsIco" position, with 0.1 to 0.2 s between spawns. For example, 7 gems spawn over about
    /// 1.2 to 1.9 s, and a howmuch of 0 or less spawns nothing. The icon coroutines run on this
    /// component, so they stop if it is disabled or destroyed.
    /// </summary>
    public IEnumerator GemsUpEffects(int howmuch)
    {
        print("Pridavam " + howmuch + " zubu.");

        GameObject where = GameObject.Find("GemsIco");

        var gemsNow = PlayerPrefs.GetInt("gems");

        var keepGems = PlayerPrefs.GetInt("gems");
        gemsNow += howmuch;

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < howmuch; i++)
        {
            var signal = Instantiate(gemIco, GameObject.Find("Trophies").transform);
            signal.transform.position = transform.position;
            signal.GetComponent<SpriteRenderer>().sortingLayerName = "Top UI";
            signal.GetComponent<SpriteRenderer>().sortingOrder = 15;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;

            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlusTrophies());
            keepGems++;

            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        }

        yield return null;
    }

}
