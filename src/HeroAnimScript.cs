using UnityEngine;
using Spine.Unity;

/// <summary>
/// Drives the hero's attack animation (on the "hero"-tagged character, "Player Guy"). AttackFirst is
/// called by the attack button, or by SidekickAnimScript after the mercenary's attack, with whether
/// the boss sleeps; the attack itself is resolved by Game_Controller.HeroAttack when it ends.
/// </summary>
public class HeroAnimScript : MonoBehaviour {

	[SpineAnimation]
	private SkeletonAnimation skeletonAnimation;
	public Game_Controller gControl;

	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
	}

	// As SidekickAnimScript: the minion, else the visible living boss reacts now (a sleeping boss doesn't); HeroAttack runs on Complete.
	public void AttackFirst(bool bossSleep) {
		if (gControl.minion) {
			GameObject minion = GameObject.FindGameObjectWithTag("minion");
			if (minion != null && minion.GetComponent<MinionAnimScript>() != null) {
				if (gControl.minionDValue > 0) minion.GetComponent<MinionAnimScript>().CharacterDefense();
				else minion.GetComponent<MinionAnimScript>().CharacterHit();
			}
		}
		else if (!bossSleep && !gControl.monsterHidden && !gControl.monsterDead) {
			GameObject boss = GameObject.FindGameObjectWithTag("boss");
			if (boss != null && boss.GetComponent<BossAnimScript>() != null) {
				if (gControl.bDValue > 0) boss.GetComponent<BossAnimScript>().CharacterDefense();
				else boss.GetComponent<BossAnimScript>().CharacterHit();
			}
		}

		skeletonAnimation.state.SetAnimation(0, "Attack", false).Complete += delegate {
			// Idle first, so the reactions Game_Controller starts in HeroAttack are not overwritten.
			skeletonAnimation.state.SetAnimation(0, "Idle1", true);
			gControl.HeroAttack();
		};
	}
}
