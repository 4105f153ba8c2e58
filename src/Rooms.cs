/*
 * Drives a folding dungeon map whose views (main, pause, bases, end, outro) unfold with a Spine
 * Unfold animation and, when it completes, bring the room icons into view. ShowWindows is the
 * shared redraw: it destroys every object tagged mapico, then rebuilds marks from the
 * Game_Controller's roomsCounter and usedTunnels and from saved strings for bases, barricades and
 * the record room. The windows array built in StartMap or ResetActiveRoom maps rooms to window
 * objects, so one of those must run before any redraw. Tunnel buttons let the player dig open a
 * barricade, which is saved in PlayerPrefs, or walk through an open one, which jumps roomsCounter
 * ahead and updates the controller's in-memory usedTunnels.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using Spine.Unity;
using Spine;
using System;
using System.Linq;
using Object = UnityEngine.Object;

public class Rooms : MonoBehaviour {
    /// <summary>
    /// The five tunnel anchors, matching indexes 0 to 4 of usedTunnels and tunnels01; tunnel OK
    /// marks, dig and walk-through buttons and dig effects are placed at their positions.
    /// </summary>
    public GameObject tunnel01_01;
    public GameObject tunnel01_02;
    public GameObject tunnel01_03;
    public GameObject tunnel01_04;
    public GameObject tunnel01_05;

    /// <summary>
    /// Each barricade is shown while its character in the saved tunnels01 string is '0' and hidden
    /// otherwise.
    /// </summary>
    public GameObject barricade01;
    public GameObject barricade02;
    public GameObject barricade03;
    public GameObject barricade04;
    public GameObject barricade05;

    /// <summary>
    /// Prefabs for buttons and map marks; each mark instance is rotated to the map background's
    /// local rotation so it sits level with the map.
    /// </summary>
    public GameObject goThru;
    public GameObject roomBase;
    public GameObject roomOk;
    public GameObject roomFight;
    public GameObject roomDeath;
    public GameObject roomRecord;
    public GameObject digIt;
    public GameObject digEffect;
    public GameObject mapBackground;
    public GameObject mapPause;
    public GameObject mapBases;
    public GameObject mapEnd;
    public GameObject mapOutro;
    public GameObject roomsIcons;
    /// <summary>
    /// Where roomsIcons returns after each Unfold animation; hidePosition keeps the icons out of
    /// view until then.
    /// </summary>
    public Vector3 startPosition;
    public GameObject mapPosition;
    public GameObject dust;
    public GameObject dustSmall;
    public GameObject stampStain;
    public GameObject hidePosition;

    public Game_Controller gControl;
    public GameObject lightOn;
    /// <summary>
    /// Room windows sorted by object name, so every lookup in this class treats index i as room i.
    /// </summary>
    public GameObject[] windows;
    public int activeRoom; //znaci je sem. se bere hodnota z gcontroleru

    public GameObject bat;

    /// <summary>
    /// Must run before the other methods: it resolves the controller, builds the windows array and
    /// parks the icons until a map unfolds.
    /// </summary>
    public void StartMap () {
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();

        // Starting value from the continue save; ShowWindows below replaces it with the
        // controller's roomsCounter.
        activeRoom = PlayerPrefs.GetInt("saveContinue");

        windows = GameObject.FindGameObjectsWithTag("window").OrderBy(go => go.name).ToArray();

        // Draws the marks without any tunnel buttons.
        ShowWindows(false);

		// Captured before the icons are moved away, so it holds the on-map spot from mapPosition.
		startPosition = mapPosition.transform.position;
		roomsIcons.transform.position = hidePosition.transform.position;
    }

    public void ResetActiveRoom()
    {
        // The saved key is the dungeon name, which holds the string of base rooms (RoomBase), so
        // this reads 0; ShowWindows then takes the room from the controller's counter.
        activeRoom = PlayerPrefs.GetInt(PlayerPrefs.GetString("Dungeon"));
        // Queries the tagged windows again instead of reusing the array from StartMap.
        windows = GameObject.FindGameObjectsWithTag("window").OrderBy(go => go.name).ToArray();

        ShowWindows(false);
    }


    /// <summary>
    /// Opens the main map after a room: it removes leftover tunnel buttons, unfolds the map and,
    /// once the animation ends, lights the current window and marks the previous one cleared. It
    /// also asks the controller to build a shrine when the current room is a saved base.
    /// </summary>
    public void RoomLight()
    {
        // Removes at most one leftover dig button and one walk-through button before the map
        // unfolds.
        if(GameObject.Find("Digging Button(Clone)") != null) { Object.Destroy(GameObject.Find("Digging Button(Clone)")); }
        if(GameObject.Find("GoToTunnel Button(Clone)") != null) { Object.Destroy(GameObject.Find("GoToTunnel Button(Clone)")); }

        SoundsFX.Instance.Play("unfold");

        this.mapBackground.SetActive(true);
        Object.Instantiate(dust, mapBackground.transform);   

        // The Complete handler runs after this method returns, so the activeRoom it passes to
        // WindowBlinking is the value assigned further down.
        mapBackground.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Unfold", false).Complete += delegate {
            roomsIcons.transform.position = startPosition;
            mapBackground.GetComponent<UnityEngine.UI.Button>().interactable = true;
            StartCoroutine(WindowBlinking(activeRoom));
        };

        activeRoom += 1;
        // activeRoom follows the controller's roomsCounter; this is the value the Complete handler
        // later reads.
        activeRoom = this.gControl.roomsCounter;

        // Base string for the current dungeon: one character per base, each holding a room number
        // plus 48.
        string segments = PlayerPrefs.GetString(PlayerPrefs.GetString("Dungeon"));

        for (int i = 0; i < segments.Length; i++)
        {
            // Subtracting 48, the code of '0', turns a character back into its room: '7' gives 7,
            // and '=' gives 13, the form RoomBase writes for room 13.
            int baseRoom = Convert.ToInt32(segments[i]) - 48;

            if (baseRoom == activeRoom)
            {
                print("NEMOCNICE BUDE!");
                // The flag is only ever set here, never cleared, so several matching characters
                // have the same effect as one.
                this.gControl.buildShrine = true;
            }
        }
    }

    /// <summary>
    /// Unfolds the pause map; the controller can leave the pause only after the animation completes
    /// and canUnpause is set.
    /// </summary>
    public void PauseMap()
    {
        if(GameObject.Find("Digging Button(Clone)") != null) { Object.Destroy(GameObject.Find("Digging Button(Clone)")); }
        if(GameObject.Find("GoToTunnel Button(Clone)") != null) { Object.Destroy(GameObject.Find("GoToTunnel Button(Clone)")); }

        SoundsFX.Instance.Play("unfold");

        mapPause.SetActive(true);

        mapPause.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Unfold", false).Complete += delegate {
            roomsIcons.transform.position = startPosition;
            gControl.canUnpause = true;
        };
    }

    /// <summary>
    /// Shows the end map and, once it has unfolded, replaces the current-room icon with a death
    /// mark on the same window.
    /// </summary>
    public void EndMap()
    {
        mapEnd.SetActive(true);

        SoundsFX.Instance.Play("unfold");

        mapEnd.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Unfold", false).Complete += delegate {
            roomsIcons.transform.position = startPosition;
            // Expects an icon named Mapico Fight(Clone) to exist; if Find returns null, reading
            // its transform throws a NullReferenceException.
            GameObject mapicoCurrent = GameObject.Find("Mapico Fight(Clone)");
            GameObject parent = mapicoCurrent.transform.parent.gameObject;
            Destroy(mapicoCurrent);
            // Parenting to the old icon's parent puts the new mark on the same window.
            GameObject mapico = Instantiate(roomDeath, parent.transform);
            mapico.transform.rotation = mapBackground.transform.localRotation;
            // The end map's button becomes clickable only after the swap, not while the map is
            // still unfolding.
            mapEnd.GetComponent<UnityEngine.UI.Button>().interactable = true;
        };
    }

    /// <summary>
    /// Same flow as EndMap, except the current room gets an OK mark and no button is enabled.
    /// </summary>
    public void OutroMap()
    {
        mapOutro.SetActive(true);

        SoundsFX.Instance.Play("unfold");

        mapOutro.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Unfold", false).Complete += delegate {
            roomsIcons.transform.position = startPosition;
            GameObject mapicoCurrent = GameObject.Find("Mapico Fight(Clone)");
            GameObject parent = mapicoCurrent.transform.parent.gameObject;
            Destroy(mapicoCurrent);
            GameObject mapico = Instantiate(roomOk, parent.transform);
            mapico.transform.rotation = mapBackground.transform.localRotation;
        };
    }

    /// <summary>
    /// aRoom must be at least 1 because the previous window, aRoom-1, receives the cleared mark;
    /// both indexes must lie inside windows.
    /// </summary>
    IEnumerator WindowBlinking(int aRoom) {

        // Light shown over the current window while the cleared mark fades in.
        Instantiate(lightOn.transform, windows[aRoom].transform);

        GameObject okMark = Instantiate(roomOk, windows[aRoom-1].transform);
        okMark.transform.rotation = mapBackground.transform.localRotation;
        var okSprite = okMark.GetComponent<SpriteRenderer>();
        Color roomColor = okSprite.color;
        // The red color is replaced inside the loop; only its zero alpha is used, as the start of
        // the fade.
        roomColor = Color.red;
        roomColor.a = 0;
        okSprite.color = roomColor;
        float timer = 0;
        while (timer < 1)
        {
            // Fades a 0.7 green in: timer grows by deltaTime/0.5, so the fade takes about half a
            // second, e.g. roughly 30 frames at 60 fps, and the last frame shown stays just below
            // full alpha.
            Color newColor = new Color(0f, (float)0.7, 0f, Mathf.Lerp(roomColor.a, 1, timer));
            okSprite.color = newColor;
 
            yield return null;
 
            timer += Time.deltaTime / 0.5f;
        }

        yield return new WaitForSeconds (1.0f);

        // The sound plays one second after the fade ends.
        SoundsFX.Instance.Play("roomcleared");

        // Full redraw with doorEnter true, so the current room's dig or walk-through button can
        // appear.
        ShowWindows(true);

        // FindGameObjectWithTag returns a single object, so only one wlight-tagged object is
        // removed per call.
        Destroy(GameObject.FindGameObjectWithTag("wlight")); 

        yield return null;
    }

    /// <summary>
    /// Spawns three bats at 0, 0.8 and 1.1 seconds with sorting orders 2, 1 and 0, so each later
    /// bat draws beneath the earlier ones; the instances are left in the scene.
    /// </summary>
    public IEnumerator Bats()
    {
        SoundsFX.Instance.Play("bats");

        Transform batOnScene = Instantiate(this.bat.transform);

        batOnScene.GetComponent<MeshRenderer>().sortingOrder = 2;

        yield return new WaitForSeconds(0.8f);

        batOnScene = Instantiate(this.bat.transform);

        batOnScene.GetComponent<MeshRenderer>().sortingOrder = 1;

        yield return new WaitForSeconds(0.3f);

        batOnScene = Instantiate(this.bat.transform);

        batOnScene.GetComponent<MeshRenderer>().sortingOrder = 0;

        yield return null;
    }

    /// <summary>
    /// Waits one second, then calls RoomLight; it only runs when started as a coroutine.
    /// </summary>
    public IEnumerator WaitBeforeLights()
    {
        yield return new WaitForSeconds(1.0f);

        RoomLight();
    }

    public void RoomBase()
    {
        // Saves the current room as this dungeon's base in the string of base rooms stored under a
        // key named after the dungeon, as the BASE card does: its first character is the room plus 48.
        StringBuilder bases = new StringBuilder(PlayerPrefs.GetString(PlayerPrefs.GetString("Dungeon")));
        // Only the first character is replaced, so the other characters keep their rooms, and an
        // empty saved string makes this indexer throw; e.g. room 7 is stored as '7' and room 13 as
        // '='.
        bases[0] = (char)(activeRoom + 48);
        PlayerPrefs.SetString(PlayerPrefs.GetString("Dungeon"), bases.ToString());

        // Redraws at once so the new base mark is visible.
        ShowWindows(false);
    }




    /// <summary>
    /// Rebuilds every map mark from scratch; doorEnter adds the dig and walk-through buttons for
    /// the current room. The windows array must be filled, and the tunnels01 string and usedTunnels
    /// must each have at least five characters.
    /// </summary>
    public void ShowWindows(bool doorEnter)
    {

        // Destroy takes effect at the end of the frame, so the old icons still exist while the new
        // ones are created below.
        GameObject[] savedIcons = GameObject.FindGameObjectsWithTag("mapico");
        for (int i = 0; i < savedIcons.Length; i++)
            Object.Destroy(savedIcons[i]);

        int roomsMaximum = PlayerPrefs.GetInt("RoomMaximum");

        // Only the window whose index equals the saved RoomMaximum gets the record mark; a value
        // outside 0 to windows.Length-1 draws none.
        for (int i = windows.Length - 1; i > -1; i--)
        {
            if (i == roomsMaximum)
            {
                GameObject roomMax = Instantiate(roomRecord, windows[i].transform);
                roomMax.transform.rotation = mapBackground.transform.localRotation;
            }
        }

        // From here on every mark follows the controller's roomsCounter, not any earlier value of
        // activeRoom.
        this.activeRoom = GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter;

        string usedTunnels = GameObject.Find("Game Controller").GetComponent<Game_Controller>().usedTunnels;

        bool noTunnel = true;
        for(int i = 0; i < activeRoom; i++)
        {
            // Each tunnel is taken on entering its entry room, which it replaces, e.g. tunnel 0 from
            // room 2 to 13 skips 2..12. The rooms 13, 23, 33 and 41 are never skipped. usedTunnels
            // needs at least five characters.
            if (usedTunnels[0] != '0' && i > 1 && i < 13) {noTunnel = false;}

            else if (usedTunnels[1] != '0' && i > 13 && i < 23) {noTunnel = false;}

            else if (usedTunnels[2] != '0' && i > 23 && i < 33) {noTunnel = false;}

            else if (usedTunnels[3] != '0' && i > 33 && i < 41) {noTunnel = false;}

            else if (usedTunnels[4] != '0' && i > 41 && i < 47) {noTunnel = false;}

            // Every room before the current one gets an OK mark unless a used tunnel skipped it;
            // e.g. usedTunnels '10000' with activeRoom 15 marks rooms 0, 1, 13 and 14 only.
            if (noTunnel)
            {
                GameObject okMark = Instantiate(roomOk, windows[i].transform);
                okMark.transform.rotation = mapBackground.transform.localRotation;

            }
            // Reset for each room so that a skip affects only the room that matched.
            noTunnel = true;
        }




        // Each used tunnel among the first five characters gets an OK mark on its anchor; any
        // further characters draw nothing.
        for (int i = 0; i < usedTunnels.Length; i++)
        {
            if (usedTunnels[i] != '0')
            {
                 // Draw OK marks into used tunnels

                if (i == 0)
                {
                    GameObject okMark = Instantiate(roomOk, tunnel01_01.transform);
                    okMark.transform.rotation = mapBackground.transform.localRotation;
                        
                } else if (i == 1) {

                    GameObject okMark = Instantiate(roomOk, tunnel01_02.transform);
                    okMark.transform.rotation = mapBackground.transform.localRotation;

                } else if (i == 2) {

                    GameObject okMark = Instantiate(roomOk, tunnel01_03.transform);
                    okMark.transform.rotation = mapBackground.transform.localRotation;

                } else if (i == 3) {

                    GameObject okMark = Instantiate(roomOk, tunnel01_04.transform);
                    okMark.transform.rotation = mapBackground.transform.localRotation;

                } else if (i == 4) {

                    GameObject okMark = Instantiate(roomOk, tunnel01_05.transform);
                    okMark.transform.rotation = mapBackground.transform.localRotation;
                }
            }
        }



        //DRAWING OK MARKS FOR BASES

        string segments = PlayerPrefs.GetString(PlayerPrefs.GetString("Dungeon"));

        for (int i = 0; i < segments.Length; i++)
        {
            // Characters below '0' give a negative room and are skipped; a room past the last
            // window makes the index throw.
            int baseRoom = Convert.ToInt32(segments[i]) - 48; 

            if (baseRoom >= 0)
            {
                GameObject baseMark = Instantiate(roomBase, windows[baseRoom].transform);
                baseMark.transform.rotation = mapBackground.transform.localRotation;
            }
        }

        // The current room's mark, drawn after all the other marks.
        GameObject fightMark = Instantiate(roomFight, windows[activeRoom].transform);
        fightMark.transform.rotation = mapBackground.transform.localRotation;

        //DRAWING BARRICIDES

        string barricades = PlayerPrefs.GetString("tunnels01");

        // '0' means the tunnel is still barricaded; DigTunnel writes '1', and because tunnels01
        // lives in PlayerPrefs, the opened state is kept across runs.
        if (barricades[0] == '0')
        {
            barricade01.SetActive(true);
        }
        else
        {
            barricade01.SetActive(false);
        }

        if (barricades[1] == '0')
        {
            barricade02.SetActive(true);
        }
        else
        {
            barricade02.SetActive(false);
        }

        if (barricades[2] == '0')
        {
            barricade03.SetActive(true);
        }
        else
        {
            barricade03.SetActive(false);
        }

        if (barricades[3] == '0')
        {
            barricade04.SetActive(true);
        }
        else
        {
            barricade04.SetActive(false);
        }
        if (barricades[4] == '0')
        {
            barricade05.SetActive(true);
        }
        else
        {
            barricade05.SetActive(false);
        }

        // DRAWING 'DIG IT' ICON TO BARRICADED TUNNELS

        if (PlayerPrefs.GetInt("gems") > 0 && doorEnter == true)
        {
            if (this.gControl.roomsCounter == 14 && barricades[0] == '0')
            {
                GameObject digIt01 = Instantiate(this.digIt, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                digIt01.transform.position = tunnel01_01.transform.position;
                // The label is the localized price text followed by the whole gem count, which
                // DigTunnel spends in full.
                digIt01.GetComponentInChildren<UnityEngine.UI.Text>().text = I18n.Fields["dig_price"] + " " + PlayerPrefs.GetInt("gems");
                Vector3 position = digIt01.transform.position;
                // A z of -1 places the button in front of the map.
                position.z =  -1.0f;
                digIt01.transform.position = position;
            } else if (this.gControl.roomsCounter == 24 && barricades[1] == '0') {
                GameObject digIt01 = Instantiate(this.digIt, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                digIt01.transform.position = tunnel01_02.transform.position;
                digIt01.GetComponentInChildren<UnityEngine.UI.Text>().text = I18n.Fields["dig_price"] + " " + PlayerPrefs.GetInt("gems");
                Vector3 position = digIt01.transform.position;
                position.z =  -1.0f;
                digIt01.transform.position = position;
            } else if (this.gControl.roomsCounter == 34 && barricades[2] == '0') {
                GameObject digIt01 = Instantiate(this.digIt, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                digIt01.transform.position = tunnel01_03.transform.position;
                digIt01.GetComponentInChildren<UnityEngine.UI.Text>().text = I18n.Fields["dig_price"] + " " + PlayerPrefs.GetInt("gems");
                Vector3 position = digIt01.transform.position;
                position.z =  -1.0f;
                digIt01.transform.position = position;
            } else if (this.gControl.roomsCounter == 42 && barricades[3] == '0') {
                GameObject digIt01 = Instantiate(this.digIt, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                digIt01.transform.position = tunnel01_04.transform.position;
                digIt01.GetComponentInChildren<UnityEngine.UI.Text>().text = I18n.Fields["dig_price"] + " " + PlayerPrefs.GetInt("gems");
                Vector3 position = digIt01.transform.position;
                position.z =  -1.0f;
                digIt01.transform.position = position;
            } else if (this.gControl.roomsCounter == 48 && barricades[4] == '0') {
                GameObject digIt01 = Instantiate(this.digIt, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                digIt01.transform.position = tunnel01_05.transform.position;
                digIt01.GetComponentInChildren<UnityEngine.UI.Text>().text = I18n.Fields["dig_price"] + " " + PlayerPrefs.GetInt("gems");
                Vector3 position = digIt01.transform.position;
                position.z =  -1.0f;
                digIt01.transform.position = position;
            }
        }

        // DRAWING 'GOTHROU' ICON TO NON-BARRICADED TUNNELS

        if (doorEnter == true)
        {
            if (this.gControl.roomsCounter == 2 && barricades[0] != '0')
            {
                print("muzes jit tunelem 1");
                GameObject goThru01 = Instantiate(this.goThru, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                goThru01.transform.position = tunnel01_01.transform.position;
                Vector3 position = goThru01.transform.position;
                position.z =  -1.0f;
                goThru01.transform.position = position;
            } else if (this.gControl.roomsCounter == 14 && barricades[1] != '0') {
                print("muzes jit tunelem 2");
                GameObject goThru01 = Instantiate(this.goThru, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                goThru01.transform.position = tunnel01_02.transform.position;
                Vector3 position = goThru01.transform.position;
                position.z =  -1.0f;
                goThru01.transform.position = position;            
            } else if (this.gControl.roomsCounter == 24 && barricades[2] != '0') {
                print("muzes jit tunelem 3");
                GameObject goThru01 = Instantiate(this.goThru, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                goThru01.transform.position = tunnel01_03.transform.position;
                Vector3 position = goThru01.transform.position;
                position.z =  -1.0f;
                goThru01.transform.position = position;      
            } else if (this.gControl.roomsCounter == 34 && barricades[3] != '0') {
                print("muzes jit tunelem 4");
                GameObject goThru01 = Instantiate(this.goThru, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                goThru01.transform.position = tunnel01_04.transform.position;
                Vector3 position = goThru01.transform.position;
                position.z =  -1.0f;
                goThru01.transform.position = position;
            } else if (this.gControl.roomsCounter == 42 && barricades[4] != '0') {
                print("muzes jit tunelem 5");
                GameObject goThru01 = Instantiate(this.goThru, GameObject.FindGameObjectWithTag("dungeonmap").transform);
                goThru01.transform.position = tunnel01_05.transform.position;
                goThru01.transform.position = tunnel01_05.transform.position;
                Vector3 position = goThru01.transform.position;
                position.z =  -1.0f;
                goThru01.transform.position = position;
            }
        }
    }

    /// <summary>
    /// Opens the barricaded tunnel for the current room, spends every gem and redraws the map; it
    /// pairs rooms with tunnels the same way as the dig buttons.
    /// </summary>
    public void DigTunnel(GameObject button)
    {
        print("Digging!");

        Object.Destroy(button);

        SoundsFX.Instance.Play("digging01");

        print(PlayerPrefs.GetString("tunnels01"));

        print(GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter);

        int whichTunnel = 0;

        if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 14)
        {
            whichTunnel = 0;
            GameObject digEffect01 = Instantiate(this.digEffect, GameObject.FindGameObjectWithTag("dungeonmap").transform);

            // The effect is placed on the tunnel anchor, then moved to z -1 so it draws in front
            // of the map.
            digEffect01.transform.position = GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().tunnel01_01.transform.position;

            Vector3 position = digEffect01.transform.position;
            position.z =  -1.0f;
            digEffect01.transform.position = position;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 24) {
            whichTunnel = 1;
            GameObject digEffect01 = Instantiate(this.digEffect, GameObject.FindGameObjectWithTag("dungeonmap").transform);
            digEffect01.transform.position = GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().tunnel01_02.transform.position;

            Vector3 position = digEffect01.transform.position;
            position.z =  -1.0f;
            digEffect01.transform.position = position;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 34) {
            whichTunnel = 2;
            GameObject digEffect01 = Instantiate(this.digEffect, GameObject.FindGameObjectWithTag("dungeonmap").transform);
            digEffect01.transform.position = GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().tunnel01_03.transform.position;

            Vector3 position = digEffect01.transform.position;
            position.z =  -1.0f;
            digEffect01.transform.position = position;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 42) {
            whichTunnel = 3;
            GameObject digEffect01 = Instantiate(this.digEffect, GameObject.FindGameObjectWithTag("dungeonmap").transform);
            digEffect01.transform.position = GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().tunnel01_04.transform.position;

            Vector3 position = digEffect01.transform.position;
            position.z =  -1.0f;
            digEffect01.transform.position = position;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 48) {
            whichTunnel = 4;
            GameObject digEffect01 = Instantiate(this.digEffect, GameObject.FindGameObjectWithTag("dungeonmap").transform);
            digEffect01.transform.position = GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().tunnel01_05.transform.position;

            Vector3 position = digEffect01.transform.position;
            position.z =  -1.0f;
            digEffect01.transform.position = position;            
        }

        string barricades = PlayerPrefs.GetString("tunnels01");

        StringBuilder segment = new StringBuilder(barricades);

        print("Strpred=" + segment);
        
        // tunnels01 must be longer than whichTunnel; e.g. '00000' with tunnel 2 becomes '00100'.
        segment[whichTunnel] = '1';

        print("Strpo=" + segment);

        barricades = segment.ToString();

        PlayerPrefs.SetString("tunnels01", barricades);

        // Redraws without buttons, so the opened barricade disappears from the map.
        GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().ShowWindows(false);

        // Digging always costs every gem, matching the price shown on the button.
        PlayerPrefs.SetInt("gems", 0);

        // Runs after the saved gem count has been zeroed.
        GameObject.Find("Game Controller").GetComponent<Game_Controller>().UpdateGems();
    }

    /// <summary>
    /// Jumps roomsCounter from a tunnel's entry room to its exit room, records the tunnel as used
    /// on the controller, redraws the map and checks the exit room for a shrine.
    /// </summary>
    public void GoThruTunnel(GameObject button)
    {
        print("Jdu skrz tunel...");

        Object.Destroy(button);

        SoundsFX.Instance.Play("steps01");

        int whichTunnel = 0;

        // Entry and exit rooms pair as 2 to 13, 14 to 23, 24 to 33, 34 to 41 and 42 to 47.
        if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 2)
        {
            whichTunnel = 0;
            GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter = 13;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 14) {
            whichTunnel = 1;
            GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter = 23;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 24) {
            whichTunnel = 2;
            GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter = 33;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 34) {
            whichTunnel = 3;
            GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter = 41;
        } else if (GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter == 42) {
            whichTunnel = 4;
            GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter = 47;
        }


		// usedTunnels lives on the controller rather than in PlayerPrefs, unlike tunnels01; e.g.
		// '00000' becomes '01000' after tunnel 1.
		string usedTunnels = GameObject.Find("Game Controller").GetComponent<Game_Controller>().usedTunnels;
		StringBuilder segment = new StringBuilder(usedTunnels);
		segment[whichTunnel] = '1';
		usedTunnels = segment.ToString();



		GameObject.Find("Game Controller").GetComponent<Game_Controller>().usedTunnels = usedTunnels;
		print("pouzite tunely:" + GameObject.Find("Game Controller").GetComponent<Game_Controller>().usedTunnels);

        // Redraws with the new counter, so ShowWindows leaves the bypassed rooms unmarked.
        GameObject.Find("Game Controller").GetComponent<Game_Controller>().rooms.GetComponent<Rooms>().ShowWindows(false);

		// Called only after roomsCounter already holds the exit room.
		GameObject.Find("Game Controller").GetComponent<Game_Controller>().BossAttribsDefinition();

        string segments = PlayerPrefs.GetString(PlayerPrefs.GetString("Dungeon"));

        for (int i = 0; i < segments.Length; i++)
        {
            int baseRoom = Convert.ToInt32(segments[i]) - 48;

            // Same base check as in RoomLight, made against the exit room.
            if (baseRoom == GameObject.Find("Game Controller").GetComponent<Game_Controller>().roomsCounter)
            {
                print("Svatyne BUDE! " + PlayerPrefs.GetString("Dungeon"));
                GameObject.Find("Game Controller").GetComponent<Game_Controller>().buildShrine = true;
            }
        }
    }

    /// <summary>
    /// Stamps a base mark on the current window. It pauses the game and blocks unpausing, unfolds
    /// the bases map, then animates the mark from ten times its size down to normal, bounces it to
    /// 1.5 times and back, and removes it after two more seconds.
    /// </summary>
    public IEnumerator MarkTheBase()
    {
        gControl.pause = true;
        gControl.canUnpause = false;

        SoundsFX.Instance.Play("unfold");

        this.mapBases.SetActive(true);

        Object.Instantiate(dust, mapBases.transform);                

        mapBases.GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(0, "Unfold", false).Complete += delegate {
            roomsIcons.transform.position = startPosition;
        };

        // activeRoom must be a valid window index.
        GameObject mark = Instantiate(roomBase, windows[activeRoom].transform);            
        mark.transform.rotation = mapBackground.transform.localRotation;

        // Original scale, the target of each phase; only x is compared because every change is
        // uniform.
        Vector3 markScale = mark.transform.localScale;

        mark.transform.localScale *= 10;

        float timer = 0;

        // Shrinks at 4 units per second; from scale 1, enlarged to 10, this takes about 2.25
        // seconds, and the last step can overshoot slightly below the original size.
        while (markScale.x < mark.transform.localScale.x)
        {
            timer += Time.deltaTime;
            mark.transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * 4f;
            yield return null;
        }

        SoundsFX.Instance.Play("plesk01");

        // The stain stays on the window; only the mark is destroyed at the end.
        Instantiate(stampStain, windows[activeRoom].transform); 

        // Grows to 1.5 times at 2.25 per second (about 0.22 s from scale 1), then shrinks back at
        // 2.5 per second (about 0.2 s).
        while ((markScale.x*1.5f) > mark.transform.localScale.x)
        {
            timer += Time.deltaTime;
            mark.transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * 2.25f;
            yield return null;
        }

        while ((markScale.x < mark.transform.localScale.x))
        {
            timer += Time.deltaTime;
            mark.transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * 2.5f;
            yield return null;
        }

        yield return new WaitForSeconds (2.0f);

        Object.Destroy(mark);

        yield return null;
    }
}
