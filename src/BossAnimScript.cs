/*
 * Plays Spine boss animations on track 0 of the SkeletonAnimation found in Start. Follow-up
 * animations are chained from each entry's Complete event, so one-shot clips settle back into the
 * looping "Idle1". StartBossAnim picks a clip or chain by name, and the Character methods add
 * sounds. BombExploded also removes one boss life through the Game Controller once its clip
 * finishes. Start must have run before any of these are called, since both references are filled
 * there.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class BossAnimScript : MonoBehaviour
{

    [SpineAnimation]
    SkeletonAnimation skeletonAnimation;

    public Game_Controller gControl;

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();

        gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
    }


    //Funkce pro spusteni urciteho animu bossa
    public void StartBossAnim(string animName)
    {

        // Names not listed here are ignored and leave the current animation playing.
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
            // Defend, then Attack, then looping Idle1; each step starts only when the previous one
            // completes.
            skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
                skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
                {
                    skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                };
            };
        }
        else if (animName == "Death")
        {
            skeletonAnimation.state.SetAnimation(0, "Death", false).Complete += delegate {

            };
        }
        else if (animName == "Hit")
        {
            skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
                skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate
                {
                    skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                };
            };
        }

    }





    [SpineEvent]
    public string spineEventName = "Attack";

    #region 2017 Public spine graphics methods




    //Spusti se pri vybuchu Bomby
    public void BombExploded()
    {
        // A bDValue above zero counts as a shielded boss: the life loss is the same, but the
        // shield sound and Defend clip replace the hit.
        if (gControl.bDValue > 0)
        {
            SoundsFX.Instance.Play("shield01");
            skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
                skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                // The life change waits for the clip's Complete, so the boss loses the life only
                // after the animation has played out.
                gControl.ChangeBossLife(-1, "bomb");
            };
        }
        else
        {
            SoundsFX.Instance.Play("monsterhit01");
            skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
                skeletonAnimation.state.SetAnimation(0, "Idle1", true);
                gControl.ChangeBossLife(-1, "bomb");
            };
        }
    }

    //Hrac umira
    public void CharacterDeath()
    {
        SoundsFX.Instance.Play("monsterhit01");
        // Nothing is chained after Death, unlike Hit and Defend, which return to Idle1.
        skeletonAnimation.state.SetAnimation(0, "Death", false);
    }

    public void CharacterIdle()
    {
        SoundsFX.Instance.Play("monsterhit01");
        skeletonAnimation.state.SetAnimation(0, "Idle1", true);
    }

    public void CharacterDefense()
    {
        skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
            skeletonAnimation.state.SetAnimation(0, "Idle1", true);
        };
    }


    //Hrac dostal zpravidla prejate nebo fireballem
    public void CharacterHit()
    {
        skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
            skeletonAnimation.state.SetAnimation(0, "Idle1", true);
        };
    }


    #endregion
}
