/*
 * Shows one boss trophy on request. ShowBossTrophy destroys every active object tagged "trophy",
 * then instantiates the prefab for bossNumber 1 to 16 under placeForTrophy. Any other number only
 * clears the board. Removing the previous trophy depends on the shown prefabs carrying that tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class trophy_show : MonoBehaviour {
    /// <summary>
    /// Parent transform for the instantiated trophy.
    /// </summary>
    public GameObject placeForTrophy;
    public GameObject trophyShowTable;
    public GameObject trophyButton;

    /// <summary>
    /// One prefab per boss, matched to the 1-based bossNumber. Each one must be assigned, or
    /// Instantiate throws for that number.
    /// </summary>
    public GameObject trophyBoss01;
    public GameObject trophyBoss02;
    public GameObject trophyBoss03;
    public GameObject trophyBoss04;
    public GameObject trophyBoss05;
    public GameObject trophyBoss06;
    public GameObject trophyBoss07;
    public GameObject trophyBoss08;
    public GameObject trophyBoss09;
    public GameObject trophyBoss10;
    public GameObject trophyBoss11;
    public GameObject trophyBoss12;
    public GameObject trophyBoss13;
    public GameObject trophyBoss14;
    public GameObject trophyBoss15;
    public GameObject trophyBoss16;

    public void ShowBossTrophy(int bossNumber)
    {
        //clear the board first
        GameObject[] trophyObjects = GameObject.FindGameObjectsWithTag("trophy");
        // FindGameObjectsWithTag returns only active objects, and Destroy takes effect at the end
        // of the frame, so the old trophy still exists while the new one is created.
        for (int i = 0; i < trophyObjects.Length; i++)
        {
            Destroy(trophyObjects[i]);
        }

        if (bossNumber == 1)
        {
            Instantiate(trophyBoss01, placeForTrophy.transform);
            // Logs the boss name from I18n.Fields; only numbers 1 and 2 do this.
            print(I18n.Fields["boss01name"]);
        }
        else if (bossNumber == 2)
        {
            Instantiate(trophyBoss02, placeForTrophy.transform);
            print(I18n.Fields["boss02name"]);
        }
        else if (bossNumber == 3)
        {
            Instantiate(trophyBoss03, placeForTrophy.transform);
        }
        else if (bossNumber == 4)
        {
            Instantiate(trophyBoss04, placeForTrophy.transform);
        }
        else if (bossNumber == 5)
        {
            Instantiate(trophyBoss05, placeForTrophy.transform);
        }
        else if (bossNumber == 6)
        {
            Instantiate(trophyBoss06, placeForTrophy.transform);
        }
        else if (bossNumber == 7)
        {
            Instantiate(trophyBoss07, placeForTrophy.transform);
        }
        else if (bossNumber == 8)
        {
            Instantiate(trophyBoss08, placeForTrophy.transform);
        }
        else if (bossNumber == 9)
        {
            Instantiate(trophyBoss09, placeForTrophy.transform);
        }
        else if (bossNumber == 10)
        {
            Instantiate(trophyBoss10, placeForTrophy.transform);
        }
        else if (bossNumber == 11)
        {
            Instantiate(trophyBoss11, placeForTrophy.transform);
        }
        else if (bossNumber == 12)
        {
            Instantiate(trophyBoss12, placeForTrophy.transform);
        }
        else if (bossNumber == 13)
        {
            Instantiate(trophyBoss13, placeForTrophy.transform);
        }
        else if (bossNumber == 14)
        {
            Instantiate(trophyBoss14, placeForTrophy.transform);
        }
        else if (bossNumber == 15)
        {
            Instantiate(trophyBoss15, placeForTrophy.transform);
        }
        else if (bossNumber == 16)
        {
            Instantiate(trophyBoss16, placeForTrophy.transform);
        } 
    }
}
