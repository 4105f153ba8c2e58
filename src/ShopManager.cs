/*
 * Sets up the shop screen from saved progress. Start reads the "Noble" level and the "Donated"
 * total, shows the saint badge with the donation count only when that total is positive, and
 * scrolls the goods list to the top. It then hides every header, info and upgrade canvas and turns
 * back on the set for levels 0 to 3, filling the texts from I18n.Fields. Any other level leaves
 * all of them hidden. CreateSaintInfoText shows a localized level-up line near the saint through
 * BattlefieldInfoManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    int nobleLevel;
    public GameObject saint;
    public GameObject goodsManager;
    public GameObject topCanvas;
    public GameObject topCVillein;
    public GameObject topCCount;
    public GameObject topCDuke;
    public GameObject topCKing;
    public Text topCText;

    public GameObject infoCanvas;
    public Text infoCText;

    public GameObject be_countCanvas;
    public GameObject be_dukeCanvas;
    public GameObject be_kingCanvas;

    public GameObject dukekingCanvas;
    public GameObject countdukeCanvas;
    public GameObject countkingCanvas;

    public GameObject donateCanvas;

    // Use this for initialization
    public void Start()
    {
        // A missing key reads as 0, so a fresh save starts at level 0.
        nobleLevel = PlayerPrefs.GetInt("Noble");
        print("Noble Level " + nobleLevel);

        if (PlayerPrefs.GetInt("Donated") > 0)
        {
            saint.SetActive(true);
            // Concatenating with an empty string turns the int into the label text.
            saint.GetComponentInChildren<Text>().text = string.Empty + PlayerPrefs.GetInt("Donated");
        }
        else
        {
            saint.SetActive(false);
        }

        // Clamp(1, 0, 1) is simply 1, which is the top of a vertical ScrollRect.
        goodsManager.GetComponent<ScrollRect>().verticalNormalizedPosition = Mathf.Clamp(1f, 0, 1);
#region Zhasnuti canvasu s nápisem
        // The branches below only switch objects on, so this reset keeps canvases from an earlier
        // state hidden if Start runs again.
        topCanvas.SetActive(false);
        topCVillein.SetActive(false);
        topCCount.SetActive(false);
        topCDuke.SetActive(false);
        topCKing.SetActive(false);

        infoCanvas.SetActive(false);

        be_countCanvas.SetActive(false);
        be_dukeCanvas.SetActive(false);
        be_kingCanvas.SetActive(false);

        dukekingCanvas.SetActive(false);
        countdukeCanvas.SetActive(false);
        countkingCanvas.SetActive(false);

        donateCanvas.SetActive(false);
        #endregion

        // Each level shows the upgrades that are still above it. Level 0 gets all three "be_"
        // canvases; level 1 gets count-to-duke and count-to-king plus donate; level 2 gets
        // duke-to-king plus donate; level 3 gets only donate.
        if (nobleLevel == 0)
        {
            print("Zapinam pro Noble Level " + nobleLevel);
            topCanvas.SetActive(true);
            topCText.text = I18n.Fields["goods_top"];
            topCVillein.SetActive(true);

            infoCanvas.SetActive(true);
            infoCText.text = I18n.Fields["goods_info"];

            be_countCanvas.SetActive(true);
            be_dukeCanvas.SetActive(true);
            be_kingCanvas.SetActive(true);
        }
        //Pokud je noble level 1, budou zobrazeny informace pro dulezite chranice v poradi count, duke a king
        else if (nobleLevel == 1)
        {
            print("Zapinam pro Noble Level " + nobleLevel);
            topCanvas.SetActive(true);
            topCText.text = I18n.Fields["goods_top_count"];
            topCCount.SetActive(true);

            infoCanvas.SetActive(true);
            infoCText.text = I18n.Fields["goods_info_count"];

            countdukeCanvas.SetActive(true);
            countkingCanvas.SetActive(true);

            donateCanvas.SetActive(true);
        }
        //Pokud je noble level 2, budou zobrazeny informace pro dulezite chranice v poradi duke a king
        else if (nobleLevel == 2)
        {
            topCanvas.SetActive(true);
            topCText.text = I18n.Fields["goods_top_duke"];
            topCDuke.SetActive(true);

            infoCanvas.SetActive(true);
            infoCText.text = I18n.Fields["goods_info_duke"];

            dukekingCanvas.SetActive(true);

            donateCanvas.SetActive(true);
        }
        else if (nobleLevel == 3)
        {
            topCanvas.SetActive(true);
            topCText.text = I18n.Fields["goods_top_king"];
            topCKing.SetActive(true);

            infoCanvas.SetActive(true);
            infoCText.text = I18n.Fields["goods_info_king"];

            donateCanvas.SetActive(true);
        }
    }

    public void CreateSaintInfoText(int howMuch)
    {
        print("Budu delat nahore inftext.");
        // Keeps the saint's height and depth but moves x to 0.
        Vector3 where = saint.transform.position;
        where.x = 0f;
        // The text is the "saintlevel_up" entry, a space and the amount, so howMuch 5 ends in "
        // 5".
        BattlefieldInfoManager.Instance.CreateTopRowInfoText(I18n.Fields["saintlevel_up"] + " " + howMuch, where);
    }
}
