/*
 * Shows, spends and refreshes a hero's limited-use skill button. StartMe must run first: it finds
 * the game controller and reads the charge count, then the ShowHeroSkill coroutine reveals the
 * counter and the button for the hero type after a delay. Each skill method spends one charge,
 * hides the button, and restarts that coroutine while charges remain, so the button reappears two
 * seconds later. The barbarian and paladin skills spend a charge only when there is paralysis or
 * poison to remove; otherwise they play a failure effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class heroes_skill_manager : MonoBehaviour
{
	public Game_Controller gControl;
	public GameObject skillCounter;
	public Text skillCounterText;
	/// <summary>
	/// Remaining skill charges; set in StartMe and decremented by each successful skill use.
	/// </summary>
	private int skillLevel;

	public Transform heroParalysedCounter;
	public Transform heroPoisonedCounter;

	public GameObject skillBarbar;
	public GameObject skillSorcerer;
	public GameObject skillThief;
	public GameObject skillPaladin;

	public void StartMe()
	{
		gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
		// Reads the fifth character of heroLevelString as one digit: subtracting 48, the code of
		// '0', turns '3' (51) into 3.
		skillLevel = (int)(gControl.heroLevelString[4])-48;
		StartCoroutine(ShowHeroSkill());
	}

	public IEnumerator ShowHeroSkill()
	{
		yield return new WaitForSeconds(2f);

		// With zero charges the counter stays hidden, but the hero's skill button below is still
		// shown.
		if(skillLevel > 0){
			skillCounter.SetActive(true);
			skillCounterText.text = ""+skillLevel;
		}

		// A heroType matching none of these four strings shows no button.
		if(gControl.heroType == "sorcerer"){
			skillSorcerer.SetActive(true);
		}
		else if(gControl.heroType == "barbar"){
			skillBarbar.SetActive(true);
		}
		else if(gControl.heroType == "thief"){
			skillThief.SetActive(true);
		}
		else if (gControl.heroType == "paladin"){
			skillPaladin.SetActive(true);
		}


		yield return null;	
	}

	public void HideSkill()
	{
		if(gControl.heroType == "sorcerer"){
			skillSorcerer.SetActive(false);
		}
		else if(gControl.heroType == "barbar"){
			skillBarbar.SetActive(false);
		}
		else if(gControl.heroType == "thief"){
			skillThief.SetActive(false);
		}
		else if (gControl.heroType == "paladin"){
			skillPaladin.SetActive(false);
		}
		skillCounter.SetActive(false);
	}

	public void BarbarSkill() 
	{				
		// Without paralysis nothing is spent; the else branch only plays the failure text, sound
		// and dust effect.
		if(gControl.pParalyzed > 0){
			skillLevel--;
			skillBarbar.SetActive(false);
			if(skillLevel < 1){
				skillCounter.SetActive(false);
			}else{
				skillCounterText.text = ""+skillLevel;
			}
			// Restarting the coroutine brings the button back after its two-second wait; at zero
			// charges it stays hidden.
			if(skillLevel > 0){
				StartCoroutine(ShowHeroSkill());
			}


			gControl.sfxManager.BubleBoom(transform);
			BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["paralysedown"], transform.position);
			BattlefieldInfoManager.Instance.CreateSmallText("-1",heroParalysedCounter.transform.position);

			gControl.pParalyzed--;
			// Clamps the count at zero and hides its counter when the last paralysis is removed.
			if(gControl.pParalyzed < 1){
				gControl.pParalyzed = 0;
				gControl.paralyzedCounterText.text = ""+gControl.pParalyzed;
				gControl.paralyzedCounter.SetActive(false);
			}else{
				gControl.paralyzedCounter.SetActive(true);
				gControl.paralyzedCounterText.text = ""+gControl.pParalyzed;
			}
		}else{
			BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["notparalysed"], transform.position);
			SoundsFX.Instance.Play("fart01");
			Instantiate(gControl.sfxManager.dust01,transform);
		}
	}

	public void SorcererSkill()
	{
		BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["sorcererSkillActivated"], transform.position);
		// Reshuffles the remaining deck; the charge is spent unconditionally, unlike the barbarian
		// and paladin skills.
		GameObject.Find("Cards Manager").GetComponent<Cards_Manager>().ShuffleRestOfDeck();

		skillLevel--;
		skillSorcerer.SetActive(false);
		if(skillLevel < 1){
			skillCounter.SetActive(false);
		}else{
			skillCounterText.text = ""+skillLevel;
		}
		if(skillLevel > 0){
			StartCoroutine(ShowHeroSkill());
		}
	}

	public void ThiefSkill()
	{
		print("Thief Skill activated!");
		// Shows the next card; like the sorcerer skill, this spends a charge without any
		// precondition.
		GameObject.Find("Cards Manager").GetComponent<Cards_Manager>().NextCardShow();

		skillLevel--;
		skillThief.SetActive(false);
		if(skillLevel < 1){
			skillCounter.SetActive(false);
		}else{
			skillCounterText.text = ""+skillLevel;
		}
		if(skillLevel > 0){
			StartCoroutine(ShowHeroSkill());
		}
	}

	public void PaladinSkill()
	{
		// Mirrors BarbarSkill, but removes one poison stack from the controller's pPoisoned count
		// and its counter display.
		if(gControl.pPoisoned > 0){
			skillLevel--;
			skillPaladin.SetActive(false);
			if(skillLevel < 1){
				skillCounter.SetActive(false);
			}else{
				skillCounterText.text = ""+skillLevel;
			}
			if(skillLevel > 0){
				StartCoroutine(ShowHeroSkill());
			}

			gControl.sfxManager.BubleBoom(transform);
			BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["poisondown"], transform.position);
			BattlefieldInfoManager.Instance.CreateSmallText("-1",heroPoisonedCounter.transform.position);

			gControl.pPoisoned--;
			if(gControl.pPoisoned < 1){
				gControl.pPoisoned = 0;
				gControl.poisonCounterText.text = ""+gControl.pPoisoned;
				gControl.poisonCounter.SetActive(false);
			}else{
				gControl.poisonCounter.SetActive(true);
				gControl.poisonCounterText.text = ""+gControl.pPoisoned;
			}
		}else{
			BattlefieldInfoManager.Instance.CreateInfoText3(I18n.Fields["notpoisoned"], transform.position);
			SoundsFX.Instance.Play("fart01");
			Instantiate(gControl.sfxManager.dust01,transform);
		}
	}
}
