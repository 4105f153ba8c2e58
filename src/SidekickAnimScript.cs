/*
 * Drives the sidekick's Spine animations and its part in combat turns. Start caches the
 * SkeletonAnimation and the Game_Controller found by object name; every other method needs both,
 * so none may run before Start. StartBossAnim maps a name to an animation chain. BombExploded
 * plays a defend or hit reaction, then changes the mercenary's life through the controller.
 * AttackFirst makes the current target react, plays the attack and, when it ends, triggers
 * MercenaryAttack and passes the turn to the hero.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SidekickAnimScript : MonoBehaviour
{

    [SpineAnimation]// je treba udelat from spine-unity package(must be v3.6 updated)
    private SkeletonAnimation skeletonAnimation;
    public Game_Controller gControl;
    [SpineEvent]
    public string spineEventName = "Attack";


    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // This lookup replaces any value assigned in the inspector.
        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
    }

    /// <summary>
    /// Names not listed here leave the current animation unchanged. Sleep and Idle1 loop; Defend
    /// and Hit chain into an Attack and then back to a looping Idle1.
    /// </summary>
    public void StartBossAnim(string animName)
    {
        if (animName == "Sleep")
        {
            skeletonAnimation.state.SetAnimation(0, "Sleep", true);
        }
        else if (animName == "Idle1")
        {
            skeletonAnimation.state.SetAnimation(0, "Idle1", true);
        }

        else if (animName == "Attack")
        {
            skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
            {
                skeletonAnimation.state.SetAnimation(0, "Idle1", true);
            };
        }
        else if (animName == "Defend")
        {
            skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate
            {

                skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
                {
                    skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                };
            };
        }
        else if (animName == "Death")
        {
            // Nothing follows Death, so it stays as the last animation on the track.
            skeletonAnimation.state.SetAnimation(0, "Death", false).Complete += delegate
            {

            };
        }
        else if (animName == "Hit")
        {
            skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate
            {
                skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
                {
                    skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                };
            };
        }
    }

    public void BombExploded()
    {
        // Both branches make the same ChangeMercenaryLife(-1, "bomb") call; only the sound and
        // animation differ, and the call waits until that animation completes.
        if (gControl.merDValue > 0)
        {
            SoundsFX.Instance.Play("shield01");
            skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate
            {
                skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                gControl.ChangeMercenaryLife(-1, "bomb");
            };
        }
        else
        {
            SoundsFX.Instance.Play("monsterhit01");
            skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate
            {
                skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                gControl.ChangeMercenaryLife(-1, "bomb");
            };
        }
    }


    public void CharacterDeath()
    {
        SoundsFX.Instance.Play("monsterhit01");
        skeletonAnimation.state.SetAnimation(0, "Death", false);
    }

    public void CharacterIdle()
    {
        SoundsFX.Instance.Play("monsterhit01");
        skeletonAnimation.state.SetAnimation(0, "Idle1", true);
    }

    public void AttackFirst(bool bossSleep)
    {
        // The target is the minion while the controller's minion flag is set, otherwise the boss.
        // It is looked up by tag on every call and plays defense when its D value is positive,
        // else a hit.
        if (gControl.minion)
        {
            if (gControl.minionDValue > 0)
            {
                GameObject.FindGameObjectWithTag("minion").GetComponent<MinionAnimScript>().CharacterDefense();
            }
            else
            {
                GameObject.FindGameObjectWithTag("minion").GetComponent<MinionAnimScript>().CharacterHit();
            }
        }
        else
        {
            if (gControl.bDValue > 0)
            {
                GameObject.FindGameObjectWithTag("boss").GetComponent<BossAnimScript>().CharacterDefense();
            }
            else
            {
                GameObject.FindGameObjectWithTag("boss").GetComponent<BossAnimScript>().CharacterHit();
            }
        }

        // The target's reaction starts in the same frame as this attack. When the attack ends,
        // MercenaryAttack runs first, then idle resumes, then the hero begins its own AttackFirst
        // with the same bossSleep flag, which this method only forwards.
        skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
        {
            gControl.MercenaryAttack();
            skeletonAnimation.state.SetAnimation(0, "Idle1", true);
            GameObject.FindGameObjectWithTag("hero").GetComponent<HeroAnimScript>().AttackFirst(bossSleep);
        };
    }
}
