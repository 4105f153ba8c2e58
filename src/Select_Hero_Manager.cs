/*
 * Runs a four-hero selection carousel. One large hero object is shown at a time. A horizontal
 * mouse or touch swipe slides that hero off to one side, while the next hero in the cycle barbar,
 * sorcerer, thief, paladin slides in from the other side, and a row of small icons rotates along
 * with it. The chosen hero is stored as PlayerPrefs "SelectedHero" (1 to 4) when the incoming
 * slide ends, and Start, ShowSmallHeroes and SetPlusLevelIconOnBag all read that key. Each switch
 * starts two MoveHero coroutines together: the outgoing one also moves the icons and clears the
 * moving flag, and the incoming one saves the selection. Level labels come from CalculLevel, which
 * compares digit sums of a saved per-hero string with a fixed per-hero constant; the plus badge
 * compares the same strings position by position, with tiers set by the "gems" balance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Every inspector reference below is dereferenced without checks, and MoveHero tells the large
/// heroes apart by their scene object names ("Button Barbar", "Button Sorcerer", "Button Thief",
/// "Button Paladin").
/// </summary>
public class Select_Hero_Manager : MonoBehaviour
{
    /// <summary>
    /// Each MoveHero run sets moving, and only the outgoing hero's run clears it, so Update ignores
    /// swipes in between. When selected is true, any running MoveHero stops at its next step.
    /// </summary>
    public bool moving = false, selected = false;

    /// <summary>
    /// Anchors for the large heroes: the visible centre slot and the two side slots a hero slides
    /// to or from.
    /// </summary>
    public GameObject positionLeft;
    public GameObject positionCenter;
    public GameObject positionRight;

    /// <summary>
    /// Anchors for the small icon row; ShowSmallHeroes gives the icon at positionSmallCenter
    /// sorting order 4 and the others 5.
    /// </summary>
    public GameObject positionSmallLeft;
    public GameObject positionSmallCenter;
    public GameObject positionSmallRight;

    /// <summary>
    /// Back slots at the two ends of the row: MoveHero teleports an icon from one back slot to the
    /// other, so it can re-enter the row from the opposite end.
    /// </summary>
    public GameObject positionSmallLeftBehind;
    public GameObject positionSmallRightBehind;

    public GameObject barbarSmall;
    public GameObject sorcererSmall;
    public GameObject thiefSmall;
    public GameObject paladinSmall;

    /// <summary>
    /// Large heroes: Start leaves exactly one active, and during a switch the incoming hero is
    /// activated before the outgoing one is turned off.
    /// </summary>
    public GameObject barbar;
    public GameObject sorcerer;
    public GameObject thief;
    public GameObject paladin;

    /// <summary>
    /// Plus badges: SetPlusLevelIconOnBag hides all four and then may reactivate only the selected
    /// hero's badge.
    /// </summary>
    public GameObject barbarPlus;
    public GameObject sorcererPlus;
    public GameObject thiefPlus;
    public GameObject paladinPlus;

    /// <summary>
    /// Level labels, written both by Start and by CalculLevel as a side effect; paladynLevel goes
    /// with the "paladyn" spelling and the paladynLevels key used in CalculLevel.
    /// </summary>
    public UnityEngine.UI.Text barbarLevel;
    public UnityEngine.UI.Text sorcererLevel;
    public UnityEngine.UI.Text thiefLevel;
    public UnityEngine.UI.Text paladynLevel;

    public GameObject rightArrow;
    public GameObject leftArrow;

    /// <summary>
    /// Pointer positions in screen pixels at the last press and the last release; Update compares
    /// them to detect a swipe.
    /// </summary>
    Vector3 screenPointA;
    Vector3 screenPointB;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, and that value falls to the
        // last branch, which shows the paladin.
        int selectedHero = PlayerPrefs.GetInt("SelectedHero");


        // Exactly one hero is activated, so the activeSelf checks in SwitchHero find a single
        // current hero.
        if (selectedHero == 1)
        {
            barbar.SetActive(true);
            sorcerer.SetActive(false);
            thief.SetActive(false);
            paladin.SetActive(false);
        }
        else if (selectedHero == 2)
        {
            barbar.SetActive(false);
            sorcerer.SetActive(true);
            thief.SetActive(false);
            paladin.SetActive(false);
        }
        else if (selectedHero == 3)
        {
            barbar.SetActive(false);
            sorcerer.SetActive(false);
            thief.SetActive(true);
            paladin.SetActive(false);
        }
        else
        {
            barbar.SetActive(false);
            sorcerer.SetActive(false);
            thief.SetActive(false);
            paladin.SetActive(true);
        }

        // CalculLevel already writes this same text into each label; these assignments overwrite
        // it with an identical string.
        barbarLevel.text = I18n.Fields["valueLevel"] + " " + CalculLevel("barbar");
        sorcererLevel.text = I18n.Fields["valueLevel"] + " " + CalculLevel("sorcerer");
        thiefLevel.text = I18n.Fields["valueLevel"] + " " + CalculLevel("thief");
        paladynLevel.text = I18n.Fields["valueLevel"] + " " + CalculLevel("paladyn");

        // The icons and the badge are laid out from the same saved selection that was read above.
        ShowSmallHeroes();
        SetPlusLevelIconOnBag();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The press position is recorded even while moving is set, so a release after the
            // slide ends is measured from a press made during it.
            screenPointA = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Releases during a slide are ignored, so swiping cannot start another switch until
            // the outgoing hero's MoveHero clears moving.
            if (!moving)
            {
                screenPointB = Input.mousePosition;

                // Only horizontal distance counts, and it must exceed 199 pixels. For example, a
                // press at x=600 and a release at x=350 gives 250 and a left swipe, while a
                // 150-pixel swipe does nothing.
                float swipeLength = Mathf.Abs(screenPointA.x - screenPointB.x);
                if (screenPointA.x > screenPointB.x && swipeLength > 199)
                {//aktualni=A / Swipe do leva
                    SwitchHero("left");
                }
                else if (screenPointA.x < screenPointB.x && swipeLength > 199)
                {//aktualni=B / Swipe do prava
                    SwitchHero("right");
                }
            }
        }

    }

    /// <summary>
    /// Slides the current hero out toward direction and brings its neighbour in from the opposite
    /// side. Left advances barbar to sorcerer to thief to paladin and back to barbar; right goes
    /// the other way. The outgoing call gets turnOff true and the incoming call gets false. Any
    /// other direction string only plays the sound. The current hero is the first active one in
    /// each branch's check order.
    /// </summary>
    public void SwitchHero(string direction)
    {
        SoundsFX.Instance.Play("confirm01");

        print(direction);
        if (direction == "left")
        {
            if (barbar.activeSelf)
            {
                StartCoroutine(MoveHero(barbar, positionCenter.transform.position, positionLeft.transform.position, true, direction));
                StartCoroutine(MoveHero(sorcerer, positionRight.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (sorcerer.activeSelf)
            {
                StartCoroutine(MoveHero(sorcerer, positionCenter.transform.position, positionLeft.transform.position, true, direction));
                StartCoroutine(MoveHero(thief, positionRight.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (thief.activeSelf)
            {
                StartCoroutine(MoveHero(thief, positionCenter.transform.position, positionLeft.transform.position, true, direction));
                StartCoroutine(MoveHero(paladin, positionRight.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (paladin.activeSelf)
            {
                StartCoroutine(MoveHero(paladin, positionCenter.transform.position, positionLeft.transform.position, true, direction));
                StartCoroutine(MoveHero(barbar, positionRight.transform.position, positionCenter.transform.position, false, direction));
            }
        }
        else if (direction == "right")
        {
            // This check order differs from the left branch, which matters only when more than one
            // hero is active, as during a slide.
            if (paladin.activeSelf)
            {
                StartCoroutine(MoveHero(paladin, positionCenter.transform.position, positionRight.transform.position, true, direction));
                StartCoroutine(MoveHero(thief, positionLeft.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (sorcerer.activeSelf)
            {
                StartCoroutine(MoveHero(sorcerer, positionCenter.transform.position, positionRight.transform.position, true, direction));
                StartCoroutine(MoveHero(barbar, positionLeft.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (thief.activeSelf)
            {
                StartCoroutine(MoveHero(thief, positionCenter.transform.position, positionRight.transform.position, true, direction));
                StartCoroutine(MoveHero(sorcerer, positionLeft.transform.position, positionCenter.transform.position, false, direction));
            }
            else if (barbar.activeSelf)
            {
                StartCoroutine(MoveHero(barbar, positionCenter.transform.position, positionRight.transform.position, true, direction));
                StartCoroutine(MoveHero(paladin, positionLeft.transform.position, positionCenter.transform.position, false, direction));
            }
        }
    }

    /// <summary>
    /// Snaps the icon row to the resting layout for the saved selection. The selected hero's icon
    /// goes to the left back slot, the next hero in the cycle to the right slot, the one after that
    /// to the centre with order 4, and the last to the left slot. Values other than 1 to 4,
    /// including the default 0, leave the icons where they are.
    /// </summary>
    private void ShowSmallHeroes()
    {
        if (PlayerPrefs.GetInt("SelectedHero") == 1)
        {
            barbarSmall.transform.position = positionSmallLeftBehind.transform.position;
            sorcererSmall.transform.position = positionSmallRight.transform.position;
            thiefSmall.transform.position = positionSmallCenter.transform.position;
            paladinSmall.transform.position = positionSmallLeft.transform.position;

            // Within a sorting layer, a lower sorting order draws behind a higher one, so the
            // centre icon is rendered beneath its neighbours.
            barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
            paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
        }
        else if (PlayerPrefs.GetInt("SelectedHero") == 2)
        {
            sorcererSmall.transform.position = positionSmallLeftBehind.transform.position;
            thiefSmall.transform.position = positionSmallRight.transform.position;
            paladinSmall.transform.position = positionSmallCenter.transform.position;
            barbarSmall.transform.position = positionSmallLeft.transform.position;

            barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
        }
        else if (PlayerPrefs.GetInt("SelectedHero") == 3)
        {
            thiefSmall.transform.position = positionSmallLeftBehind.transform.position;
            paladinSmall.transform.position = positionSmallRight.transform.position;
            barbarSmall.transform.position = positionSmallCenter.transform.position;
            sorcererSmall.transform.position = positionSmallLeft.transform.position;

            barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
            sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
        }
        else if (PlayerPrefs.GetInt("SelectedHero") == 4)
        {
            paladinSmall.transform.position = positionSmallLeftBehind.transform.position;
            barbarSmall.transform.position = positionSmallRight.transform.position;
            sorcererSmall.transform.position = positionSmallCenter.transform.position;
            thiefSmall.transform.position = positionSmallLeft.transform.position;

            barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
            thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
        }
    }

    /// <summary>
    /// Returns digitSum(unlocked) - digitSum(symbol) + 1, where each character contributes its code
    /// minus '0'; the two starting values of 2 cancel out. It accepts either the short hero name or
    /// the matching PlayerPrefs key. Example: if the saved string's digits add up to 3 more than
    /// the constant's, the result is 4. An unknown name leaves both strings empty, returns 1 and
    /// changes no label; a key never saved reads as an empty string.
    /// </summary>
    public int CalculLevel(string hero)
    {
        string symbol = string.Empty;
        string unlocked = string.Empty;

        if (hero == "barbar" || hero == "barbarLevels")
        {

            unlocked = PlayerPrefs.GetString("barbarLevels");
            // Per-hero constant for the comparison; the same four strings appear again in
            // SetPlusLevelIconOnBag, where they are compared position by position.
            symbol = ">10010000";

        }
        else if (hero == "sorcerer" || hero == "sorcererLevels")
        {

            unlocked = PlayerPrefs.GetString("sorcererLevels");
            symbol = "810010000";

        }
        else if (hero == "thief" || hero == "thiefLevels")
        {

            unlocked = PlayerPrefs.GetString("thiefLevels");
            symbol = ":10010000";

        }
        else if (hero == "paladyn" || hero == "paladynLevels")
        {

            unlocked = PlayerPrefs.GetString("paladynLevels");
            symbol = "<10010000";

        }

        int valueSymbol = 2;

        for (int i = 0; i < symbol.Length; i++)
        {
            // Non-digit characters also contribute their code minus '0', which can fall below 0 or
            // above 9.
            valueSymbol = valueSymbol + (symbol[i] - '0');
        }

        int valueUnlocked = 2;

        for (int i = 0; i < unlocked.Length; i++)
        {
            valueUnlocked = valueUnlocked + (unlocked[i] - '0');
        }
        valueUnlocked = valueUnlocked - valueSymbol;
        valueUnlocked++;

        // The matching label is also rewritten here, so callers get both the number and updated
        // text.
        if (hero == "barbar" || hero == "barbarLevels")
        {
            barbarLevel.text = I18n.Fields["valueLevel"] + " " + valueUnlocked;
        }
        else if (hero == "sorcerer" || hero == "sorcererLevels")
        {
            sorcererLevel.text = I18n.Fields["valueLevel"] + " " + valueUnlocked;
        }
        else if (hero == "thief" || hero == "thiefLevels")
        {
            thiefLevel.text = I18n.Fields["valueLevel"] + " " + valueUnlocked;
        }
        else if (hero == "paladyn" || hero == "paladynLevels")
        {
            paladynLevel.text = I18n.Fields["valueLevel"] + " " + valueUnlocked;
        }

        return valueUnlocked;

    }

    /// <summary>
    /// Moves one large hero from a to b with Lerp, one step per fixed update. With turnOff true it
    /// is the outgoing hero: it also rotates the four small icons, then deactivates itself and
    /// clears moving. With turnOff false it is the incoming hero: it is activated first, and when
    /// the loop ends it saves its index as SelectedHero and refreshes the badge. Both runs end with
    /// ShowSmallHeroes, so whichever finishes last sets the final icon layout.
    /// </summary>
    IEnumerator MoveHero(GameObject objectToMove, Vector3 a, Vector3 b, bool turnOff, string direction)
    {
        moving = true;

        // These stay at the origin unless a turnOff branch below fills them; the icon Lerp runs
        // only when turnOff is true.
        Vector3 smallBarbarFrom = new Vector3(0f, 0f, 0f);
        Vector3 smallBarbarTo = new Vector3(0f, 0f, 0f);

        Vector3 smallSorcererFrom = new Vector3(0f, 0f, 0f);
        Vector3 smallSorcererTo = new Vector3(0f, 0f, 0f);

        Vector3 smallThiefFrom = new Vector3(0f, 0f, 0f);
        Vector3 smallThiefTo = new Vector3(0f, 0f, 0f);

        Vector3 smallPaladinFrom = new Vector3(0f, 0f, 0f);
        Vector3 smallPaladinTo = new Vector3(0f, 0f, 0f);
        if (turnOff)
        {
            // Each branch is chosen by the outgoing hero's name and the direction. It snaps the
            // icons to a start layout and aims them at the incoming hero's resting layout.
            // Example: barbar leaving right means paladin arrives. Barbar's icon jumps from the
            // left back slot to the right back slot and slides into the right slot, sorcerer's
            // goes from right to centre, thief's from centre to left, and paladin's from left to
            // the left back slot, which is ShowSmallHeroes' layout for 4.
            if (objectToMove.name.Equals("Button Barbar") && direction.Equals("right"))
            {
                barbarSmall.transform.position = positionSmallRightBehind.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallRight.transform.position;

                sorcererSmall.transform.position = positionSmallRight.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallCenter.transform.position;

                thiefSmall.transform.position = positionSmallCenter.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallLeft.transform.position;

                paladinSmall.transform.position = positionSmallLeft.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallLeftBehind.transform.position;

                // The icon heading for the centre gets order 4 from the start of the slide,
                // matching its resting order.
                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
            else if (objectToMove.name.Equals("Button Barbar") && direction.Equals("left"))
            {
                // Here the row turns the other way: barbar's icon comes out of the left back slot
                // and sorcerer's leaves through the right back slot. The ShowSmallHeroes call made
                // after the incoming run saves 2 then places sorcerer's icon in the left back
                // slot.
                barbarSmall.transform.position = positionSmallLeftBehind.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallLeft.transform.position;

                sorcererSmall.transform.position = positionSmallRight.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallRightBehind.transform.position;

                thiefSmall.transform.position = positionSmallCenter.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallRight.transform.position;

                paladinSmall.transform.position = positionSmallLeft.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallCenter.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
            }
            else if (objectToMove.name.Equals("Button Sorcerer") && direction.Equals("right"))
            {
                barbarSmall.transform.position = positionSmallLeft.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallLeftBehind.transform.position;

                sorcererSmall.transform.position = positionSmallRightBehind.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallRight.transform.position;

                thiefSmall.transform.position = positionSmallRight.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallCenter.transform.position;

                paladinSmall.transform.position = positionSmallCenter.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallLeft.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
            else if (objectToMove.name.Equals("Button Sorcerer") && direction.Equals("left"))
            {
                barbarSmall.transform.position = positionSmallLeft.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallCenter.transform.position;

                sorcererSmall.transform.position = positionSmallLeftBehind.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallLeft.transform.position;

                thiefSmall.transform.position = positionSmallRight.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallRightBehind.transform.position;

                paladinSmall.transform.position = positionSmallCenter.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallRight.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
            else if (objectToMove.name.Equals("Button Thief") && direction.Equals("right"))
            {
                barbarSmall.transform.position = positionSmallCenter.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallLeft.transform.position;

                sorcererSmall.transform.position = positionSmallLeft.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallLeftBehind.transform.position;

                thiefSmall.transform.position = positionSmallRightBehind.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallRight.transform.position;

                paladinSmall.transform.position = positionSmallRight.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallCenter.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
            }
            else if (objectToMove.name.Equals("Button Thief") && direction.Equals("left"))
            {
                barbarSmall.transform.position = positionSmallCenter.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallRight.transform.position;

                sorcererSmall.transform.position = positionSmallLeft.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallCenter.transform.position;

                thiefSmall.transform.position = positionSmallLeftBehind.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallLeft.transform.position;

                paladinSmall.transform.position = positionSmallRight.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallRightBehind.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
            else if (objectToMove.name.Equals("Button Paladin") && direction.Equals("right"))
            {
                barbarSmall.transform.position = positionSmallRight.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallCenter.transform.position;

                sorcererSmall.transform.position = positionSmallCenter.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallLeft.transform.position;

                thiefSmall.transform.position = positionSmallLeft.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallLeftBehind.transform.position;

                paladinSmall.transform.position = positionSmallRightBehind.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallRight.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
            else if (objectToMove.name.Equals("Button Paladin") && direction.Equals("left"))
            {
                barbarSmall.transform.position = positionSmallRight.transform.position;
                smallBarbarFrom = barbarSmall.transform.position;
                smallBarbarTo = positionSmallRightBehind.transform.position;

                sorcererSmall.transform.position = positionSmallCenter.transform.position;
                smallSorcererFrom = sorcererSmall.transform.position;
                smallSorcererTo = positionSmallRight.transform.position;

                thiefSmall.transform.position = positionSmallLeft.transform.position;
                smallThiefFrom = thiefSmall.transform.position;
                smallThiefTo = positionSmallCenter.transform.position;

                paladinSmall.transform.position = positionSmallLeftBehind.transform.position;
                smallPaladinFrom = paladinSmall.transform.position;
                smallPaladinTo = positionSmallLeft.transform.position;

                barbarSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                sorcererSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
                thiefSmall.GetComponent<MeshRenderer>().sortingOrder = 4;
                paladinSmall.GetComponent<MeshRenderer>().sortingOrder = 5;
            }
        }

        // The incoming hero has to be active to be seen sliding in; the outgoing hero is already
        // active.
        if (!turnOff)
            objectToMove.SetActive(true);

        float speed = 20f;
        bool breaked = false;
        // Each step covers speed times fixedDeltaTime divided by the distance, so a slide moves
        // about 20 units per second whatever its length. With distance 10 and fixedDeltaTime 0.02,
        // step is 0.04 and the loop runs about 25 times, or half a second. A zero distance gives
        // an infinite step, so the loop runs once and lands on b.
        float step = speed / (a - b).magnitude * Time.fixedDeltaTime;
        float t = 0;
        while (t <= 1.0f)
        {
            // Once selected is set, the slide stops where it is. An incoming hero is hidden again
            // and the snap to b is skipped, but the selection save and the moving reset after the
            // loop still run.
            if (selected)
            {
                print("selected");
                breaked = true;
                if (!turnOff)
                    objectToMove.SetActive(false);
                break;
            }
            // t is increased before the Lerp, so the last pass uses a t above 1, which
            // Vector3.Lerp clamps to b.
            t += step; // Goes from 0 to 1, incrementing by step each time
            objectToMove.transform.position = Vector3.Lerp(a, b, t); // Move current position a fraction of a step toward B
            if (turnOff)
            {
                // All four icons use the large hero's t, so they reach their targets when it does.
                barbarSmall.transform.position = Vector3.Lerp(smallBarbarFrom, smallBarbarTo, t);
                sorcererSmall.transform.position = Vector3.Lerp(smallSorcererFrom, smallSorcererTo, t);
                thiefSmall.transform.position = Vector3.Lerp(smallThiefFrom, smallThiefTo, t);
                paladinSmall.transform.position = Vector3.Lerp(smallPaladinFrom, smallPaladinTo, t);
            }
            // Waiting for fixed updates ties the pace to the fixedDeltaTime used in step rather
            // than to the frame rate.
            yield return new WaitForFixedUpdate(); // Leave the routine and return here in the next fixed update
        }
        if (!turnOff)
        {
            print(objectToMove.name);
            // Any name other than the first three saves 4, so the scene objects have to keep these
            // exact names.
            if (objectToMove.name == "Button Barbar")
            {

                PlayerPrefs.SetInt("SelectedHero", 1);
                SetPlusLevelIconOnBag();


            }
            else if (objectToMove.name == "Button Sorcerer")
            {

                PlayerPrefs.SetInt("SelectedHero", 2);
                SetPlusLevelIconOnBag();


            }
            else if (objectToMove.name == "Button Thief")
            {

                PlayerPrefs.SetInt("SelectedHero", 3);
                SetPlusLevelIconOnBag();


            }
            else
            {

                PlayerPrefs.SetInt("SelectedHero", 4);
                SetPlusLevelIconOnBag();


            }
        }


        // After a full slide the hero ends exactly on b; after a break it stays where it stopped.
        if (!breaked)
            objectToMove.transform.position = b;
        if (turnOff)
        {
            objectToMove.SetActive(false);
            // Only the outgoing run clears moving, so swipes resume when that hero's slide ends,
            // even if the incoming slide is still running.
            moving = false;
        }

        // This re-reads SelectedHero, so when called from the outgoing run it shows the old
        // selection's layout if the incoming run has not yet saved the new one.
        ShowSmallHeroes();

    }

    /// <summary>
    /// Hides all four badges, then shows the selected hero's badge if the gems balance reaches a
    /// tier that some position of the saved level string qualifies for. It reads nine characters of
    /// both the saved string and the constant, so the saved string needs at least nine characters
    /// and SelectedHero must be 1 to 4. Otherwise an IndexOutOfRangeException is thrown after the
    /// badges are hidden.
    /// </summary>
    public void SetPlusLevelIconOnBag()
    {

        int selectedHero = PlayerPrefs.GetInt("SelectedHero");
        print("Plus Test Hero " + selectedHero);
        barbarPlus.SetActive(false);
        sorcererPlus.SetActive(false);
        thiefPlus.SetActive(false);
        paladinPlus.SetActive(false);

        int gems = PlayerPrefs.GetInt("gems");
        print("Bohatstvi: " + gems);


        string level = string.Empty;

        if (selectedHero == 1)
        {

            level = PlayerPrefs.GetString("barbarLevels");
        }
        else if (selectedHero == 2)
        {
            level = PlayerPrefs.GetString("sorcererLevels");
        }
        else if (selectedHero == 3)
        {
            level = PlayerPrefs.GetString("thiefLevels");
        }
        else if (selectedHero == 4)
        {
            level = PlayerPrefs.GetString("paladynLevels");
        }

        // Value of each position of the saved string, taken as the character code minus '0'.
        int levelOne = (level[0] - '0');
        int levelTwo = (level[1] - '0');
        int levelTree = (level[2] - '0');
        int levelFour = (level[3] - '0');
        int levelfive = (level[4] - '0');
        int levelSix = (level[5] - '0');
        int levelSeven = (level[6] - '0');
        int levelEight = (level[7] - '0');
        int levelNine = (level[8] - '0');

        string symbol = string.Empty;

        if (selectedHero == 1)
        {
            symbol = ">10010000";
        }
        else if (selectedHero == 2)
        {
            symbol = "810010000";
        }
        else if (selectedHero == 3)
        {
            symbol = ":10010000";

        }
        else if (selectedHero == 4)
        {
            symbol = "<10010000";
        }


        // Matching per-position values of the constant, compared with the saved values one
        // position at a time.
        int symbolOne = (symbol[0] - '0');
        int symbolTwo = (symbol[1] - '0');
        int symbolTree = (symbol[2] - '0');
        int symbolFour = (symbol[3] - '0');
        int symbolfive = (symbol[4] - '0');
        int symbolSix = (symbol[5] - '0');
        int symbolSeven = (symbol[6] - '0');
        int symbolEight = (symbol[7] - '0');
        int symbolNine = (symbol[8] - '0');

        bool newLevel = false;

        // Tiers: above 99 gems, a position whose saved value equals the constant's qualifies;
        // above 199, a difference of at most 1; above 499, at most 2; above 999, the badge shows
        // regardless. Each else-if chain stops at its first qualifying position, which sets the
        // same flag as checking every position. Example: with 250 gems, a position one above the
        // constant's value qualifies at the second tier even if no position matches exactly.
        if (gems > 99)
        {
            if ((levelOne - symbolOne) == 0)
            {
                newLevel = true;
            }
            else if ((levelTwo - symbolTwo) == 0)
            {
                newLevel = true;
            }
            else if ((levelTree - symbolTree) == 0)
            {
                newLevel = true;
            }
            else if ((levelFour - symbolFour) == 0)
            {
                newLevel = true;
            }
            else if ((levelfive - symbolfive) == 0)
            {
                newLevel = true;
            }
            else if ((levelSix - symbolSix) == 0)
            {
                newLevel = true;
            }
            else if ((levelSeven - symbolSeven) == 0)
            {
                newLevel = true;
            }
            else if ((levelEight - symbolEight) == 0)
            {
                newLevel = true;
            }
            else if ((levelNine - symbolNine) == 0)
            {
                newLevel = true;
            }
        }

        // Differences of zero or below also satisfy this and the next tier's check, not only small
        // positive ones.
        if (gems > 199)
        {
            if ((levelOne - symbolOne) <= 1)
            {
                newLevel = true;
            }
            else if ((levelTwo - symbolTwo) <= 1)
            {
                newLevel = true;
            }
            else if ((levelTree - symbolTree) <= 1)
            {
                newLevel = true;
            }
            else if ((levelFour - symbolFour) <= 1)
            {
                newLevel = true;
            }
            else if ((levelfive - symbolfive) <= 1)
            {
                newLevel = true;
            }
            else if ((levelSix - symbolSix) <= 1)
            {
                newLevel = true;
            }
            else if ((levelSeven - symbolSeven) <= 1)
            {
                newLevel = true;
            }
            else if ((levelEight - symbolEight) <= 1)
            {
                newLevel = true;
            }
            else if ((levelNine - symbolNine) <= 1)
            {
                newLevel = true;
            }
        }

        if (gems > 499)
        {
            if ((levelOne - symbolOne) <= 2)
            {
                newLevel = true;
            }
            else if ((levelTwo - symbolTwo) <= 2)
            {
                newLevel = true;
            }
            else if ((levelTree - symbolTree) <= 2)
            {
                newLevel = true;
            }
            else if ((levelFour - symbolFour) <= 2)
            {
                newLevel = true;
            }
            else if ((levelfive - symbolfive) <= 2)
            {
                newLevel = true;
            }
            else if ((levelSix - symbolSix) <= 2)
            {
                newLevel = true;
            }
            else if ((levelSeven - symbolSeven) <= 2)
            {
                newLevel = true;
            }
            else if ((levelEight - symbolEight) <= 2)
            {
                newLevel = true;
            }
            else if ((levelNine - symbolNine) <= 2)
            {
                newLevel = true;
            }
        }

        // From 1000 gems up, the per-position checks no longer affect the result.
        if (gems > 999)
        {
            newLevel = true;
        }

        // Only the selected hero's badge is turned back on; the other three stay hidden from the
        // start of this method.
        if (newLevel)
        {
            if (selectedHero == 1)
            {
                barbarPlus.SetActive(true);
            }
            else if (selectedHero == 2)
            {
                sorcererPlus.SetActive(true);
            }
            else if (selectedHero == 3)
            {
                thiefPlus.SetActive(true);
            }
            else if (selectedHero == 4)
            {
                paladinPlus.SetActive(true);
            }
        }
    }
}
