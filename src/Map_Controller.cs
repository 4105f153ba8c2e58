/*
 * Switches between a map panel and a cards panel, with whereIAm recording which one is active.
 * Escape on the map loads the Menu scene, and anywhere else it returns to the map. LoadDungeon
 * stores the chosen dungeon under "Dungeon" in PlayerPrefs before loading the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Map_Controller : MonoBehaviour
{
    public GameObject mapUI;
    public GameObject cardsUI;

    public string whereIAm = "map";

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            if(whereIAm == "map") {
                SceneManager.LoadScene("Menu");
            } else {
                ChangeMenu("map");
            }
        }
    }

    public void LoadDungeon(string dungeon) {
        PlayerPrefs.SetString("Dungeon", dungeon);
        SceneManager.LoadScene("Game");
    }
    
    /// <summary>
    /// Any argument other than "base" or "map" changes neither the panels nor whereIAm.
    /// </summary>
    public void ChangeMenu(string whichMenu) {
        if(whichMenu == "base") {
            mapUI.SetActive(false);
            cardsUI.SetActive(true);
            whereIAm = "base";
        } else if(whichMenu == "map") {
            mapUI.SetActive(true);
            cardsUI.SetActive(false);
            whereIAm = "map";
        }
    }
}
