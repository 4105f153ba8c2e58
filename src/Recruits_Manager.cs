using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Assigns each tagged recruit an ID and a queue place in the menu.
/// </summary>
public class Recruits_Manager : MonoBehaviour {
    GameObject[] recruits;
    /// <summary>
    /// Each array holds 10 entries, so more than 10 recruits would index past queuePlaces.
    /// </summary>
    public int[] queueID = new int[10]; // array for 10 recruits
    public GameObject[] queuePlaces = new GameObject[10];

    void Start () {
        recruits = GameObject.FindGameObjectsWithTag("recruit"); // подготовить доступ к recruits
        
        // Найти отметку позиции в очереди для того чтобы по ней определить и настроить позицию догонялки в скрипте действия
        queuePlaces[0] = GameObject.Find("Queue 01");
        queuePlaces[1] = GameObject.Find("Queue 02");
        queuePlaces[2] = GameObject.Find("Queue 03");
        queuePlaces[3] = GameObject.Find("Queue 04");
        queuePlaces[4] = GameObject.Find("Queue 05");
        queuePlaces[5] = GameObject.Find("Queue 06");
        queuePlaces[6] = GameObject.Find("Queue 07");
        queuePlaces[7] = GameObject.Find("Queue 08");
        queuePlaces[8] = GameObject.Find("Queue 09");
        queuePlaces[9] = GameObject.Find("Queue 10");

        // Stage selection запуска
        if (PlayerPrefs.GetInt("Launch") == 1) { 
            // Первый запуск игры
            for (int r = 0; r < recruits.Length; r++) {
                recruits[r].GetComponent<Recruit_Script>().recruitID = r; // Zapis recruit ID
                recruits[r].GetComponent<Recruit_Script>().recruitActivity = 1; // They go to queue
                // Start is rerun after the ID and activity are set, so the start delay and first
                // animation use those values.
                recruits[r].GetComponent<Recruit_Script>().Start(); // Execute algorithm 
            }
        }
        else {
            // Последующие запуски игры
            for (int r = 0; r < recruits.Length; r++) {
                recruits[r].transform.position = queuePlaces[r].transform.position; // Postava spawnuje ma svoje miesto v fronte
                recruits[r].GetComponent<Recruit_Script>().recruitActivity = 2; // Go to a fight
                recruits[r].GetComponent<Recruit_Script>().recruitID = r;
                recruits[r].GetComponent<Recruit_Script>().Start();
            }
        }

    }
}
