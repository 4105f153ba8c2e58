/*
 * Cycles on-screen hint objects in timed groups, choosing which set of hints to use from two flags
 * on the Game_Controller found in Start. Update runs a small state machine held in tipCounter: the
 * hundreds digit matches one of four flag combinations, the tens digit picks a group and the units
 * digit picks a hint, while the code one past a group's last hint is a blank pause step. The time
 * field is the one deadline shared by every step; a step fires only once Time.time passes it, and
 * then sets the next deadline. Each step calls HideAllTips before showing its own hint, so it
 * leaves at most one hint active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class Tips : MonoBehaviour
{
    /// <summary>
    /// Resolved in Start by looking up the object named "Game Controller". Update reads its
    /// doorsDiscovered and monsterDead flags every frame.
    /// </summary>
    public Game_Controller gControl;

    /// <summary>
    /// Step code of the state machine: hundreds digit is the flag combination (1 to 4), tens digit
    /// is the group, units digit is the hint. Example: 113 shows tip113 and moves to 114, which
    /// hides it and waits showTimePause before 121.
    /// </summary>
    public int tipCounter;
    /// <summary>
    /// Deadline in Time.time seconds. Each step waits until Time.time exceeds it, then pushes it
    /// forward by showTime or showTimePause.
    /// </summary>
    public float time;
    /// <summary>
    /// Seconds each hint stays visible, and also the delay before the first hint after Start.
    /// </summary>
    public float showTime = 3;
    /// <summary>
    /// Seconds of blank screen after a group's last hint before the next group begins.
    /// </summary>
    public float showTimePause = 10;

    /// <summary>
    /// Hints shown while doorsDiscovered and monsterDead are both false, in three groups of three.
    /// Every tipNNN field must be assigned, because HideAllTips calls SetActive on all of them
    /// unconditionally.
    /// </summary>
    public GameObject tip111;
    public GameObject tip112;
    public GameObject tip113;

    public GameObject tip121;
    public GameObject tip122;
    public GameObject tip123;

    public GameObject tip131;
    public GameObject tip132;
    public GameObject tip133;

    /// <summary>
    /// Hints for doorsDiscovered true and monsterDead false, in two groups of three.
    /// </summary>
    public GameObject tip211;
    public GameObject tip212;
    public GameObject tip213;

    public GameObject tip221;
    public GameObject tip222;
    public GameObject tip223;

    /// <summary>
    /// Hints for doorsDiscovered false and monsterDead true, in two groups of three.
    /// </summary>
    public GameObject tip311;
    public GameObject tip312;
    public GameObject tip313;

    public GameObject tip321;
    public GameObject tip322;
    public GameObject tip323;

    /// <summary>
    /// Hints for both flags true; the second group holds only tip421.
    /// </summary>
    public GameObject tip411;
    public GameObject tip412;
    public GameObject tip413;

    public GameObject tip421;

    // Use this for initialization
    void Start()
    {
        // If no object has this name, Find returns null and GetComponent throws here.
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        // The first hint appears showTime seconds after Start, not at once.
        time = Time.time + showTime;
        tipCounter = 111;
    }

    // Update is called once per frame
    void Update()
    {
        //neni druhe vlavo a boss neni zabity
        if (gControl.doorsDiscovered == false && gControl.monsterDead == false)
        {
            // A code above 134 belongs to another combination, so this combination restarts at 111
            // and HideAllTips clears the old hint. The time field is kept, so the first new hint
            // waits for whatever deadline was already pending.
            if (tipCounter > 134)
            {
                tipCounter = 111;
                HideAllTips();
            }

            // These blocks are separate ifs rather than else-ifs, so the next block sees an
            // advanced counter in the same frame. The deadline that was just moved into the future
            // stops a second step until a later frame.
            if (tipCounter == 111)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip111.SetActive(true);
                    tipCounter = 112;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 112)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip112.SetActive(true);
                    tipCounter = 113;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 113)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip113.SetActive(true);
                    tipCounter = 114;
                    time = Time.time + showTime;
                }
            }
            // Pause step: hides tip113 and waits showTimePause before group 2. With the defaults,
            // one full pass of this combination takes 3 groups × (3 × 3 s + 10 s) = 57 s.
            if (tipCounter == 114)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 121;
                    time = Time.time + showTimePause;
                }
            }

            if (tipCounter == 121)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip121.SetActive(true);
                    tipCounter = 122;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 122)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip122.SetActive(true);
                    tipCounter = 123;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 123)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip123.SetActive(true);
                    tipCounter = 124;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 124)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 131;
                    time = Time.time + showTimePause;
                }
            }
            if (tipCounter == 131)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip131.SetActive(true);
                    tipCounter = 132;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 132)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip132.SetActive(true);
                    tipCounter = 133;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 133)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip133.SetActive(true);
                    tipCounter = 134;
                    time = Time.time + showTime;
                }
            }
            // The last pause step wraps back to 111, so the three groups repeat for as long as
            // both flags stay false.
            if (tipCounter == 134)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 111;
                    time = Time.time + showTimePause;
                }
            }
        }

        //je druhe vlavo a boss neni zabity
        else if (gControl.doorsDiscovered == true && gControl.monsterDead == false)
        {
            // Any code outside 211 to 224, such as a 1xx code left over when doorsDiscovered
            // becomes true, restarts this combination at 211 without moving the deadline.
            if (tipCounter < 211 || tipCounter > 224)
            {
                tipCounter = 211;
                HideAllTips();
            }

            if (tipCounter == 211)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip211.SetActive(true);
                    tipCounter = 212;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 212)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip212.SetActive(true);
                    tipCounter = 213;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 213)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip213.SetActive(true);
                    tipCounter = 214;
                    time = Time.time + showTime;
                }
            }
            // Pause after the first group, then group 221 to 223. Code 224 wraps back to 211, so
            // one pass takes 2 × 19 = 38 s with the defaults.
            if (tipCounter == 214)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 221;
                    time = Time.time + showTimePause;
                }
            }

            if (tipCounter == 221)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip221.SetActive(true);
                    tipCounter = 222;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 222)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip222.SetActive(true);
                    tipCounter = 223;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 223)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip223.SetActive(true);
                    tipCounter = 224;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 224)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 211;
                    time = Time.time + showTimePause;
                }
            }
        }


        //neni druhe vlavo a boss je zabity
        else if (gControl.doorsDiscovered == false && gControl.monsterDead == true)
        {
            // The same range check for the combination with only monsterDead set; a code from any
            // other combination restarts at 311.
            if (tipCounter < 311 || tipCounter > 324)
            {
                tipCounter = 311;
                HideAllTips();
            }

            if (tipCounter == 311)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip311.SetActive(true);
                    tipCounter = 312;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 312)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip312.SetActive(true);
                    tipCounter = 313;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 313)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip313.SetActive(true);
                    tipCounter = 314;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 314)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 321;
                    time = Time.time + showTimePause;
                }
            }

            if (tipCounter == 321)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip321.SetActive(true);
                    tipCounter = 322;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 322)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip322.SetActive(true);
                    tipCounter = 323;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 323)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip323.SetActive(true);
                    tipCounter = 324;
                    time = Time.time + showTime;
                }
            }
            // Wraps back to 311; with the defaults, two groups take 38 s per pass.
            if (tipCounter == 324)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 311;
                    time = Time.time + showTimePause;
                }
            }
        }

        //je druhe vlavo  a boss je zabity
        else if (gControl.doorsDiscovered == true && gControl.monsterDead == true)
        {
            // Only codes below 411 are reset, because 411 to 422 is the whole range this
            // combination steps through.
            if (tipCounter < 411)
            {
                tipCounter = 411;
                HideAllTips();
            }

            if (tipCounter == 411)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip411.SetActive(true);
                    tipCounter = 412;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 412)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip412.SetActive(true);
                    tipCounter = 413;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 413)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip413.SetActive(true);
                    tipCounter = 414;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 414)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 421;
                    time = Time.time + showTimePause;
                }
            }

            // The second group has a single hint: tip421 shows for showTime, then 422 hides it and
            // pauses before looping to 411. With the defaults, one pass takes 9 + 10 + 3 + 10 = 32
            // s.
            if (tipCounter == 421)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tip421.SetActive(true);
                    tipCounter = 422;
                    time = Time.time + showTime;
                }
            }
            if (tipCounter == 422)
            {
                if (time < Time.time)
                {
                    HideAllTips();
                    tipCounter = 411;
                    time = Time.time + showTimePause;
                }
            }
        }
        else
        {
            HideAllTips();
            tipCounter = 111;
        }

    }

    /// <summary>
    /// Deactivates all 25 hint objects. Every step calls it before activating its own hint, and a
    /// switch of combination calls it to clear hints from the previous set.
    /// </summary>
    public void HideAllTips()
    {
        tip111.SetActive(false);
        tip112.SetActive(false);
        tip113.SetActive(false);
        tip121.SetActive(false);
        tip122.SetActive(false);
        tip123.SetActive(false);
        tip131.SetActive(false);
        tip132.SetActive(false);
        tip133.SetActive(false);
        tip211.SetActive(false);
        tip212.SetActive(false);
        tip213.SetActive(false);
        tip221.SetActive(false);
        tip222.SetActive(false);
        tip223.SetActive(false);
        tip311.SetActive(false);
        tip312.SetActive(false);
        tip313.SetActive(false);
        tip321.SetActive(false);
        tip322.SetActive(false);
        tip323.SetActive(false);
        tip411.SetActive(false);
        tip412.SetActive(false);
        tip413.SetActive(false);
        tip421.SetActive(false);
    }
}
