using UnityEngine;
using Spine.Unity;
using Spine;

/// <summary>
/// Picks and sets up the enemy for the current room: ordinary minions by room band, and a random
/// final boss in room 49.
/// </summary>
public class Minion_Script : MonoBehaviour
{
    public Game_Controller gControl;
    public GameObject minionValues; // Kostry hodnot objektu char
    public GameObject minion01; // Zakladny objekt char
	public GameObject minion02; // Zakladny objekt char
	public GameObject minion03; // Zakladny objekt char
	public GameObject minion04; // Zakladny objekt char
	public GameObject minion05; // Zakladny objekt char
    public GameObject finalminion01; // Finalni objekt char - boss1
	public GameObject finalminion02; // Finalni objekt char - boss2
	public GameObject finalminion03; // Finalni objekt char - boss3
	public GameObject finalminion04; // Finalni objekt char - boss4
	public GameObject finalminion05; // Finalni objekt char - boss5
	public GameObject finalminion06; // Finalni objekt char - boss6
	public GameObject finalminion07; // Finalni objekt char - boss7
	public GameObject finalminion08; // Finalni objekt char - boss8
	public GameObject finalminion09; // Finalni objekt char - boss9
	public GameObject finalminion10; // Finalni objekt char - boss10
	public GameObject finalminion11; // Finalni objekt char - boss11
	public GameObject finalminion12; // Finalni objekt char - boss12
	public GameObject finalminion13; // Finalni objekt char - boss13
	public GameObject finalminion14; // Finalni objekt char - boss14
	public GameObject finalminion15; // Finalni objekt char - boss15

    /// <summary>
    /// Looked up by scene name, so the scene must contain an object called "Game Controller" with a
    /// Game_Controller component.
    /// </summary>
    void Start() {
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
    }

	/// <summary>
	/// Unity calls only OnEnable, not this name, so this method runs only if something calls it
	/// explicitly.
	/// </summary>
	void OnEnableX() {
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>(); // bohuzel zase v OnEnable nefunguje Start, takze je to potreba tady
        Debug.Log("Minion_Script: script was enabled");
        
        // Only one "minion"-tagged object is removed per call, so at most one enemy is expected in
        // the scene at a time.
        GameObject oldMinion = GameObject.FindGameObjectWithTag("minion"); // Je znepratelsky objekt v ramci levelu?
        if (oldMinion != null) {
			Destroy(oldMinion); // Objekt monster byl nalezen, takže odstraníme
		}

        // Urci objekt monster na zaklade mistnosti
        if (gControl.roomsCounter < 10) { // Initiate a minion
			Instantiate(minion01, transform);
		}
		else if (gControl.roomsCounter > 9 && gControl.roomsCounter < 19) { // Initiate a minion
			Instantiate(minion02, transform);
		}
		else if (gControl.roomsCounter > 18 && gControl.roomsCounter < 29) { // Initiate a minion
			Instantiate(minion02, transform);
		}
		else if (gControl.roomsCounter > 28 && gControl.roomsCounter < 39) { // Initiate a minion
			Instantiate(minion02, transform);
		}
		else if (gControl.roomsCounter > 38 && gControl.roomsCounter < 49) { // Initiate a minion
			Instantiate(minion02, transform);
		}
		else if (gControl.roomsCounter == 49) { // Initiate a final pawn
			// The integer Random.Range excludes its upper bound, so this rolls 1 to 15, one value
			// per boss.
			int finalpawnRandom = Random.Range(1, 16);
			if (finalpawnRandom == 1) {
				Instantiate(finalminion01, transform);  // Kultista
			}
			else if (finalpawnRandom == 2) {
				Instantiate(finalminion02, transform);  // Listonos
			}
			else if (finalpawnRandom == 3) {
				Instantiate(finalminion03, transform);  // Tkadlebda
			}
			else if (finalpawnRandom == 4) {
				Instantiate(finalminion04, transform);  // Netopyr
			}
			else if (finalpawnRandom == 5) {
				Instantiate(finalminion05, transform);  // Vládcova pomocnice
			}
			else if (finalpawnRandom == 6) {
				Instantiate(finalminion06, transform);  // Pirát
			}
			else if (finalpawnRandom == 7) {
				Instantiate(finalminion07, transform);  // Drahokamný rytier
			}
			else if (finalpawnRandom == 8) {
				Instantiate(finalminion08, transform);  // Dušičko
			}
			else if (finalpawnRandom == 9) {
				Instantiate(finalminion09, transform);  // Knihomol
			}
			else if (finalpawnRandom == 10) {
				Instantiate(finalminion10, transform);  // Holoubci
			}
			else if (finalpawnRandom == 11) {
				Instantiate(finalminion11, transform);  // Singl
			}
			else if (finalpawnRandom == 12) {
				Instantiate(finalminion12, transform);  // Horolezec
			}
			else if (finalpawnRandom == 13) {
				Instantiate(finalminion13, transform);  // Skladateľ
			}
			else if (finalpawnRandom == 14) {
				Instantiate(finalminion14, transform);  // Doktor
			}
			else if (finalpawnRandom == 15) {
				Instantiate(finalminion15, transform);  // Umelec
			}
		}

        // Enemy start fight
        GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Jump", false).Complete += delegate {
            GameObject.FindGameObjectWithTag("minion").GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Idle1", true, 0f);
            print("AttackButton zde");
            gControl.attackButton.SetActive(true); // Zobraz attackButton
            // The button flag animation plays only on the change from "hidden" to "active", so
            // later enemies do not replay it.
            if (gControl.attackBStatus == "hidden") {
                gControl.attackBStatus = "active";
                gControl.attackButtonAnimation.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "flag down", false).Complete += delegate {
                    gControl.attackButtonAnimation.GetComponent<SkeletonAnimation>().state.AddAnimation(0, "flag idle", true, 0f);
                };
            }
        };

        print(GameObject.FindGameObjectWithTag("minion").name);
    }

	void OnDisableX() {
        Debug.Log("Minion_Script: script was disabled");
    }

    /// <summary>
    /// Returns the prefab to spawn and sets the enemy's maximum attack, defence and life. It does
    /// not instantiate anything, so the caller must spawn the returned prefab.
    /// </summary>
    public GameObject MinionBorn() {
        // Destroy child
        GameObject oldMinion = GameObject.FindGameObjectWithTag("minion"); // Существа ли monster в игре ? 
        if (oldMinion != null) { // Да, обнаружен monster,  значит это просто смена компаньона
            // The value display is hidden before the old enemy is destroyed, so it does not keep
            // showing the previous enemy's numbers.
            minionValues.SetActive(false);
            Destroy(oldMinion); // Объект monster найден, значит нужно его удалить
        }
        /* Apply minion */
        GameObject minionToInstantiate = null;
        // Find which minion should be used
        if (gControl.roomsCounter < 10) {
            // This band covers every room below 10, including 0 and negative counters.
            minionToInstantiate = minion01;
            // Initial hodnoty pro minion01
            gControl.minionAValueMax = 1;
			gControl.minionDValueMax = 0;
			gControl.minionLifeMax = 1;

        }
		else if (gControl.roomsCounter > 9 && gControl.roomsCounter < 19) {
			minionToInstantiate = minion02;
            // Initial hodnoty pro minion02
            gControl.minionAValueMax = 2;
			gControl.minionDValueMax = 1;
			gControl.minionLifeMax = 1;

        }
        else if (gControl.roomsCounter > 18 && gControl.roomsCounter < 29) {
			minionToInstantiate = minion03;
            // Initial hodnoty pro minion03
            gControl.minionAValueMax = 2;
			gControl.minionDValueMax = 2;
			gControl.minionLifeMax = 2;
		}
		else if (gControl.roomsCounter > 28 && gControl.roomsCounter < 39) {
			minionToInstantiate = minion04;
            // Initial hodnoty pro minion04
            gControl.minionAValueMax = 3;
			gControl.minionDValueMax = 2;
			gControl.minionLifeMax = 3;
		}
		else if (gControl.roomsCounter > 38 && gControl.roomsCounter < 49) {
			minionToInstantiate = minion05;
            // Initial hodnoty pro minion05
            gControl.minionAValueMax = 3;
			gControl.minionDValueMax = 3;
			gControl.minionLifeMax = 3;
		}
		else if (gControl.roomsCounter == 49) { // Initiate a final pawn
			// Rolls 1 to 15. The same roll picks the boss and sets its attack.
			int finalpawnRandom = Random.Range(1, 16);
			if (finalpawnRandom == 1) {
				minionToInstantiate = finalminion01;  // Kultista
			}
			else if (finalpawnRandom == 2) {
				minionToInstantiate = finalminion02;  // Listonos
			}
			else if (finalpawnRandom == 3) {
				minionToInstantiate = finalminion03;  // Tkadlebda
			}
			else if (finalpawnRandom == 4) {
				minionToInstantiate = finalminion04;  // Netopyr
			}
			else if (finalpawnRandom == 5) {
				minionToInstantiate = finalminion05;  // Vládcova pomocnice
			}
			else if (finalpawnRandom == 6) {
				minionToInstantiate = finalminion06;  // Pirát
			}
			else if (finalpawnRandom == 7) {
				minionToInstantiate = finalminion07;  // Drahokamný rytier
			}
			else if (finalpawnRandom == 8) {
				minionToInstantiate = finalminion08;  // Dušičko
			}
			else if (finalpawnRandom == 9) {
				minionToInstantiate = finalminion09;  // Knihomol
			}
			else if (finalpawnRandom == 10) {
				minionToInstantiate = finalminion10;  // Holoubci
			}
			else if (finalpawnRandom == 11) {
				minionToInstantiate = finalminion11;  // Singl
			}
			else if (finalpawnRandom == 12) {
				minionToInstantiate = finalminion12;  // Horolezec
			}
			else if (finalpawnRandom == 13) {
				minionToInstantiate = finalminion13;  // Skladateľ
			}
			else if (finalpawnRandom == 14) {
				minionToInstantiate = finalminion14;  // Doktor
			}
			else if (finalpawnRandom == 15) {
				minionToInstantiate = finalminion15;  // Umelec
			}
            // Initial hodnoty final player
            gControl.minionAValueMax = 5 + finalpawnRandom;
			gControl.minionDValueMax = 5;
			gControl.minionLifeMax = 5;
        }

        // For rooms above 49 no band matches, so this returns null and the previous maximum values
        // stay as they were.
        return minionToInstantiate;
    }

    /// <summary>
    /// Clears the minion flag only when a tagged enemy was found. With no enemy present, this does
    /// nothing.
    /// </summary>
    public void DestroyMinion() {
        // Destroy minion
        GameObject minion = GameObject.FindGameObjectWithTag("minion");
        if (minion != null) { // Да, обнаружен monster,  значит это просто смена компаньона
            minionValues.SetActive(false);
            gControl.reflectEffMinion.SetActive(false);
            Destroy(minion); // Объект monster найден, значит нужно его удалить
            gControl.minion = false;
        }
    }


}
