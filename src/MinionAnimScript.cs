/*
 * Drives the minion's Spine skeleton on track 0. Each method sets a clip, and for one-shot clips
 * it hooks that clip's Complete event to chain the next one, mostly ending in looping Idle1. Start
 * caches the SkeletonAnimation and the Game_Controller, so no other method may run before it.
 * BombExploded is the only method that changes game state: it lowers the minion's life after its
 * clip finishes.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using AnimationState = Spine.AnimationState;
using Event = Spine.Event;

public class MinionAnimScript : MonoBehaviour {
	[SpineAnimation]
	private SkeletonAnimation skeletonAnimation;
	[SpineEvent]
	public string spineEventName = "Attack";
	public Game_Controller gControl;

	void Start() {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
	}

	/// <summary>
	/// Unknown names do nothing. Hit and Defend both chain through Attack before Idle1, for example
	/// Hit → Attack → Idle1.
	/// </summary>
	public void StartBossAnim(string animName) {
		if (animName == "Sleep") {
			skeletonAnimation.state.SetAnimation(0, "Sleep", true);
		}
		else if (animName == "Idle1") {
			skeletonAnimation.state.SetAnimation(0, "Idle1", true);
		}
		else if (animName == "Attack") {
			// Each SetAnimation returns a new track entry, so this handler fires for this Attack
			// clip only, not for later clips.
			skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate {
				skeletonAnimation.state.SetAnimation(0, "Idle1", true);
			};
		}
		else if (animName == "Defend") {
			skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
				skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate {
					skeletonAnimation.state.SetAnimation(0, "Idle1", true);
				};
			};
		}
		else if (animName == "Death") {
			skeletonAnimation.state.SetAnimation(0, "Death", false).Complete += delegate {
				return;
			};
		}
		else if (animName == "Hit") {
			skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
				skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate {
					skeletonAnimation.state.SetAnimation(0, "Idle1", true);
				};
			};
		}
	}

	public void BombExploded() {
		// Life drops by one in either branch, and only after the Defend or Hit clip completes.
		// minionDValue chooses just the clip and the sound.
		if (gControl.minionDValue > 0) { // Bludak ma stit pro ochranu proti bombe
			SoundsFX.Instance.Play("shield01");
			skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
				skeletonAnimation.state.SetAnimation(0, "Idle1", true);
				gControl.ChangeMinionLife(-1, "bomb");
			};
		}
		else {
			SoundsFX.Instance.Play("monsterhit01");
			skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
				skeletonAnimation.state.SetAnimation(0, "Idle1", true);
				gControl.ChangeMinionLife(-1, "bomb");
			};
		}
	}
	public void CharacterDeath() {
        SoundsFX.Instance.Play("monsterhit01");
        // The clip does not loop and has no Complete handler, so nothing is queued after Death.
        skeletonAnimation.state.SetAnimation(0, "Death", false);
	}
	public void CharacterIdle() {
		SoundsFX.Instance.Play("monsterhit01");
		skeletonAnimation.state.SetAnimation(0, "Idle1", true);
	}
	public void CharacterDefense() {
		skeletonAnimation.state.SetAnimation(0, "Defend", false).Complete += delegate {
			skeletonAnimation.state.SetAnimation(0, "Idle1", true);
		};
	}
	public void CharacterHit() {
		skeletonAnimation.state.SetAnimation(0, "Hit", false).Complete += delegate {
			skeletonAnimation.state.SetAnimation(0, "Idle1", true);
		};
	}
}
