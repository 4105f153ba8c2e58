/*
 * Cycles a background and five tip objects on a timer, showing one tip at a time. Update advances
 * tipCounter from 111 to 116, and each step waits until the deadline in time has passed. A
 * 5-second hidden pause follows, then the cycle starts over. HideAllTips resets the visuals before
 * each step.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    public int tipCounter;
    public float time;
    float showTime;
    float showTimePause = 5f;
    public GameObject cloudBackground;
    public GameObject tip111;
    public GameObject tip112;
    public GameObject tip113;
    public GameObject tip114;
    public GameObject tip115;

    // Start is called before the first frame update
    void Start()
    {
        // showTime is still 0 here, so the first tip appears on the first frame after start.
        time = Time.time + showTime;
        tipCounter = 111;
    }

    // Update is called once per frame
    void Update()
    {
        if(tipCounter > 120)
        {
            tipCounter = 111;
            HideAllTips();
        }

        if (tipCounter == 111 && time < Time.time)
        {
            // Sets the per-tip duration to 5 seconds, which every later step reuses.
            showTime = 5f;
            time = Time.time + showTime;
            HideAllTips();
            cloudBackground.SetActive(true);
            tip111.SetActive(true);
            tipCounter = 112;
            time = Time.time + showTime;
        }

        // Each step pushes time forward, so later checks fail in the same frame. At most one step
        // runs per frame.
        if (tipCounter == 112 && time < Time.time)
        {
            HideAllTips();
            cloudBackground.SetActive(true);
            tip112.SetActive(true);
            tipCounter = 113;
            time = Time.time + showTime;
        }

        if(tipCounter == 113 && time < Time.time)
        {
            HideAllTips();
            cloudBackground.SetActive(true);
            tip113.SetActive(true);
            tipCounter = 114;
            time = Time.time + showTime;
        }

        if (tipCounter == 114 && time < Time.time)
        {
            HideAllTips();
            cloudBackground.SetActive(true);
            tip114.SetActive(true);
            tipCounter = 115;
            time = Time.time + showTime;
        }

        if (tipCounter == 115 && time < Time.time)
        {
            HideAllTips();
            cloudBackground.SetActive(true);
            tip115.SetActive(true);
            tipCounter = 116;
            time = Time.time + showTime;
        }

        if (tipCounter == 116 && time < Time.time)
        {
            HideAllTips();
            // Jumping to 121 triggers the wrap at the top next frame. Step 111 still waits out
            // showTimePause, so everything stays hidden for 5 seconds.
            tipCounter = 121;
            time = Time.time + showTimePause;
        }
    }

    /// <summary>
    /// Clears the background and all five tips so each step shows only its own tip.
    /// </summary>
    public void HideAllTips()
    {
        cloudBackground.SetActive(false);
        tip111.SetActive(false);
        tip112.SetActive(false);
        tip113.SetActive(false);
        tip114.SetActive(false);
        tip115.SetActive(false);
    }
}
