/*
 * Plays a theft sequence of up to three hops. Each Spine animation's Complete callback moves the
 * thief to the next entry of positions, leaves a dust effect, plays a laugh and starts the next
 * animation. When the array runs out, or after Theft3 finishes on the third hop, the thief returns
 * to where it stood when the call began and loops Idle1. Entries past the third are ignored.
 */
using UnityEngine;
using Spine.Unity;

public class Thief : MonoBehaviour
{
    public GameObject dust;

    public void ThiefAction(Vector3[] positions)
    {
        SoundsFX.Instance.Play("funnylaugh01");

        // The start point is captured before any move, so every exit path can return here.
        Vector3 startPosition = transform.position;

        // The first Theft2 plays at the start point. With an empty array the thief plays only this
        // and then goes back to Idle1.
        GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Theft2", loop: false).Complete += delegate
        {
            if (positions.Length > 0)
            {
                transform.position = positions[0];
                // The dust becomes a child of the thief and is then placed at the hop point, so it
                // moves with the thief on later hops and on the return.
                GameObject go = Instantiate(dust, transform);
                go.transform.position = positions[0];

                SoundsFX.Instance.Play("funnylaugh02");

                GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Theft1", loop: false).Complete += delegate
                {
                    if (positions.Length > 1)
                    {
                        transform.position = positions[1];
                        GameObject go2 = Instantiate(dust, transform);
                        go2.transform.position = positions[1];

                        SoundsFX.Instance.Play("funnylaugh01");

                        GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Theft2", loop: false).Complete += delegate
                        {
                            if (positions.Length > 2)
                            {
                                transform.position = positions[2];
                                GameObject go3 = Instantiate(dust, transform);
                                go3.transform.position = positions[2];

                                SoundsFX.Instance.Play("funnylaugh02");

                                GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Theft3", loop: false).Complete += delegate
                                {
                                    // This is reached only with three or more positions, after
                                    // Theft3 ends.
                                    transform.position = startPosition;
                                    GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Idle1", loop: true);
                                };
                            }
                            else
                            {
                                transform.position = startPosition;
                                GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Idle1", loop: true);
                            }
                            
                        };
                    }
                    else
                    {
                        transform.position = startPosition;
                        GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Idle1", loop: true);
                    }
                    
                };
            }
            else
            {
                transform.position = startPosition;
                GetComponentInChildren<SkeletonAnimation>().state.SetAnimation(track: 0, name: "Idle1", loop: true);
            }
            
        };
    }
}
