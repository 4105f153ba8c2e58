/*
 * Runs the closing sequence as timed steps. StartOutro zeroes the player's life, shows a blocking
 * canvas and starts WaitBeforeOutro. That coroutine parents the hero and boss to the room,
 * switches off scene objects, shows the final key, starts the music and the background animation,
 * brings in three dwarves, and at last makes the canvas's Button interactable. GetOut sends the
 * dwarves walking with the boss attached, and MoveHero slides the hero toward a dwarf's off-scene
 * point and then clears the scene. Victory runs the map, recap and exit steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

public class Outro_Manager : MonoBehaviour
{
    public GameObject finalKey;
	public GameObject outroPaper;
    public GameObject exitToMainMenuButton;
    public GameObject outroClone;
	public Animator backgroundAnim;
    /// <summary>
    /// Shown by StartOutro. Its Button becomes interactable only after WaitBeforeOutro's waits, and
    /// Victory("map") hides the canvas again.
    /// </summary>
    public GameObject outroBlockingCanvas;
    // Dwarves dialogs
    public GameObject room;
    public GameObject hero;
    public GameObject boss;
    public GameObject dwarf1;
    public GameObject dwarf2;
    public GameObject dwarf3;
    public GameObject dwarf2Canvas;
    // Zhasináme svíce vc. map
    public GameObject turnOff01;
    public GameObject turnOff02;
    public GameObject turnOff03;
    public GameObject turnOff04;
    public GameObject turnOff05;
    public GameObject turnOff06;
    public GameObject turnOff07;
    public GameObject turnOff08;
    public GameObject turnOff09;
    public GameObject turnOff10;
    public GameObject turnOff11;
    public GameObject turnOff12;
    public GameObject turnOff13;
    public GameObject turnOff14;
    public GameObject turnOff15;
    public GameObject turnOff16;
    public GameObject turnOff17;
    public GameObject turnOff18;    // Trpaslíci off
    public GameObject turnOff19;    // Boss off

    public void StartOutro() {
        // With life at zero, Potion.HealthPotion no longer heals, since it requires life above
        // zero.
        GameObject.Find("Game Controller").GetComponent<Game_Controller>().playerLifeAmount = 0;
        outroBlockingCanvas.SetActive(true);
        StartCoroutine(WaitBeforeOutro()); // Chvíli počkáme
    }

    IEnumerator WaitBeforeOutro() {
        // The pauses total 5 + 1.5 + 5 = 11.5 seconds of scaled time before the Button unlocks.
        yield return new WaitForSeconds(5f); // Chvíli počkáme

        // Připnout hrdinu a bosse na místo scény - aby se nehráli animace. A nezlobili se
		hero.transform.parent = room.transform;
        // With the hero and boss under room, deactivating room in MoveHero hides the hero. GetOut
        // later moves the boss under dwarf3.
        boss.transform.parent = room.transform;
        
        // Vypneme svíčky
        turnOff01.SetActive(false);
        turnOff02.SetActive(false);
        turnOff03.SetActive(false);
        turnOff04.SetActive(false);
        turnOff05.SetActive(false);
        turnOff06.SetActive(false);
        turnOff07.SetActive(false);
        turnOff08.SetActive(false);
        turnOff09.SetActive(false);
        turnOff10.SetActive(false);
        turnOff11.SetActive(false);
        turnOff12.SetActive(false);
        turnOff13.SetActive(false);
        turnOff14.SetActive(false);
        turnOff15.SetActive(false);
        turnOff16.SetActive(false);
        // turnOff17 is skipped between 16 and 18 because MoveHero and Victory still use its Rooms
        // component.
        turnOff18.SetActive(false);
        turnOff19.SetActive(false);

        finalKey.SetActive(true);   // Zobrazím klíč na místo bosse
        SoundsFX.Instance.Play("magic01");  // Play a sound

        if (PlayerPrefs.GetInt("MusicOn") == 1) {
            // Zahraj ukončovací hudbu
            GameObject.Find("Music").GetComponent<AudioSource>().Play();
        }
        // Spust animaci
        backgroundAnim.enabled = true;

        yield return new WaitForSeconds(1.5f);  // Chvíli počkáme

        // Zobrazíme trpaslíky
        dwarf1.SetActive(true);
        dwarf2.SetActive(true);
        dwarf3.SetActive(true);

        yield return new WaitForSeconds(5f);  // Chvíli počkáme

        outroBlockingCanvas.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Hides dwarf2's speech, then for each dwarf writes y into its rotation, sets getOut on its
    /// Dwarves_outro_script and loops Walk1.
    /// </summary>
    public void GetOut() {
		// Dwarf text
		print("Vypadnete trpajzlici....");
        dwarf2.GetComponent<Dwarves_outro_script>().textCloud.SetActive(false);
        dwarf2Canvas.SetActive(false);
		// Dwarf1
		Quaternion iWantSomeSpin = dwarf1.transform.rotation;
		iWantSomeSpin.y = 180f;
	 	dwarf1.transform.rotation = iWantSomeSpin; // Postava se otoci o 180 stupnu 
		dwarf1.GetComponent<Dwarves_outro_script>().getOut = true;
        dwarf1.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Walk1", true);
		// Dwarf2
		iWantSomeSpin = dwarf2.transform.rotation;
		iWantSomeSpin.y = 180f;
	 	dwarf2.transform.rotation = iWantSomeSpin; // Postava se otoci o 180 stupnu 
		dwarf2.GetComponent<Dwarves_outro_script>().getOut = true;
        dwarf2.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Walk1", true);
		// Dwarf3
		iWantSomeSpin = dwarf3.transform.rotation;
		iWantSomeSpin.y = 180f;
	 	dwarf3.transform.rotation = iWantSomeSpin; // Postava se otoci o 180 stupnu 
		dwarf3.GetComponent<Dwarves_outro_script>().getOut = true;
        dwarf3.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Walk1", true);
		// Boss parent
		boss.transform.parent = dwarf3.transform;
    }

    // Zníza postavy do tmy
    public IEnumerator MoveHero() {
        // Zobraz outroClone
        outroClone.SetActive(true);

        // Dwarves flights
        StartCoroutine(turnOff17.GetComponent<Rooms>().Bats());

        // Found by tag when the coroutine starts, so the hero must be active at that moment.
        GameObject heroChar = GameObject.FindGameObjectWithTag("hero");

        float t = 0.0f;

        float speed = 0.02f;

        // Steps at most 0.02 units per frame until the frame times add up to 5 seconds, so the
        // distance depends on frame rate. At 60 fps that is about 300 frames, up to 6 units, and
        // it stops at the target.
        do {
            heroChar.transform.position = Vector3.MoveTowards(heroChar.transform.position, dwarf3.GetComponent<Dwarves_outro_script>().outOfScene.transform.position, speed);
            t += Time.deltaTime;
            yield return null;
        } while (t < 5);

        // Zmizni dalsi deti
        room.SetActive(false);
        dwarf1.SetActive(false);
        dwarf2.SetActive(false);
        dwarf3.SetActive(false);

		// Vypni outroClone
        outroClone.SetActive(false);

        // Victory
        Victory("map");
        yield return null;
    }

    /// <summary>
    /// Picks by whatToDo. "recap" folds the outro map, then shows outroPaper and the exit button.
    /// "exit" hides Game UI and loads Menu. "map" saves RoomMaximum, opens the outro map and
    /// removes the blocking canvas. Any other string does nothing.
    /// </summary>
    public void Victory(string whatToDo) {
        if (whatToDo == "recap") {
            SoundsFX.Instance.Play("unfold"); // Play a sound
			turnOff17.GetComponent<Rooms>().mapOutro.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Fold", false).Complete += delegate {
				outroPaper.SetActive(true);
                turnOff17.GetComponent<Rooms>().mapOutro.SetActive(false);
                exitToMainMenuButton.SetActive(true);
            };
            // Runs at once, before Fold completes. The rooms icons are moved to hidePosition
            // rather than deactivated.
            GameObject.Find("Rooms").GetComponent<Rooms>().roomsIcons.transform.position = GameObject.Find("Rooms").GetComponent<Rooms>().hidePosition.transform.position;
        }
        else if (whatToDo == "exit") {
            GameObject.Find("Game UI").SetActive(false);
            GameObject.Find("Buttons Manager").GetComponent<Buttons_Manager>().LoadScene("Menu");
        }
        else if (whatToDo == "map") {
			// uložení rekordního levelu = roomsCounter
			PlayerPrefs.SetInt("RoomMaximum", GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter);
            turnOff17.GetComponent<Rooms>().OutroMap();
			// Povolíme uživatelský vstup
			outroBlockingCanvas.SetActive(false);
		}
    }
		
}
