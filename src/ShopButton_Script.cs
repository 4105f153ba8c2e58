/*
 * Shows one of three Spine characters on the shop button and swaps it every 10 to 20 seconds.
 * Start picks dragon, king or queen, activates only that one and plays its intro, then queues its
 * looping animation. Update waits for switchTime, plays the current character's outro and, when
 * the outro completes, hides it and calls Start again to pick anew. The field dice records which
 * character is showing between these calls.
 */
using UnityEngine;
using Spine.Unity;

public class ShopButton_Script : MonoBehaviour
{

    public GameObject dragon;
    public GameObject king;
    public GameObject queen;
    float switchTime;

    int dice;

    void Start()
    {
        // The integer overload excludes the upper bound, so dice is 1, 2 or 3.
        dice = UnityEngine.Random.Range(1, 4);

        if (dice == 1)
        {
            dragon.SetActive(true);
            king.SetActive(false);
            queen.SetActive(false);
            // When the one-shot intro completes, its looping animation is queued on track 0 with
            // no delay.
            dragon.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Skull In", false).Complete += delegate (Spine.TrackEntry trackEntry)
            {
                dragon.GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Skull Loop", true, 0f);
            };
        }
        else if (dice == 2)
        {
            dragon.SetActive(false);
            king.SetActive(true);
            queen.SetActive(false);
            king.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "King In", false).Complete += delegate (Spine.TrackEntry trackEntry)
            {
                king.GetComponent<SkeletonAnimation>().state.AddAnimation(0, "King", true, 0f);
            };
        }
        else
        {
            dragon.SetActive(false);
            king.SetActive(false);
            queen.SetActive(true);
            queen.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Queen In", false).Complete += delegate (Spine.TrackEntry trackEntry)
            {
                queen.GetComponent<SkeletonAnimation>().state.AddAnimation(0, "Queen", true, 0f);
            };
        }

        // Whole seconds from 10 to 20, stored as an absolute Time.time deadline.
        switchTime = Time.time + UnityEngine.Random.Range(10, 21);
    }

    void Update()
    {
        if (switchTime < Time.time)
        {
            // The deadline is pushed forward at once so the outro is not restarted on every frame.
            switchTime = Time.time + UnityEngine.Random.Range(10, 21);

            if (dice == 1)
            {
                dragon.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Skull Out", false).Complete += delegate (Spine.TrackEntry trackEntry)
                {
                    dragon.SetActive(false);
                    // Rerunning Start rolls again; the same character comes back one time in
                    // three, and it then replays its intro.
                    Start();
                };
            }

            else if (dice == 2)
            {
                king.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "King Out", false).Complete += delegate (Spine.TrackEntry trackEntry)
                {
                    king.SetActive(false);
                    Start();
                };
            }

            else if (dice == 3)
            {
                queen.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Queen Out", false).Complete += delegate (Spine.TrackEntry trackEntry)
                {
                    queen.SetActive(false);
                    Start();
                };
            }
        }
    }
}
