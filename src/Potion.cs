using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A potion is used up only if it healed life or cured poison.
/// </summary>
public class Potion : MonoBehaviour {
    // Heal hero
	public void HealthPotion() {
		Game_Controller gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        // With life at 0 the potion does nothing, with no sound and no destruction.
        if (gControl.playerLifeAmount > 0) { // Hrdina je živ
            // The potion still works at full life when the hero is poisoned. In that case it only
            // cures the poison.
            if (gControl.playerLifeAmount < gControl.playerLifeAmountMax || gControl.pPoisoned > 0) { // если life < максимума и pPoisone > 0 можем вылечить
                if (gControl.playerLifeAmount < gControl.playerLifeAmountMax) { // Если life меньше максимума, то повышаем на 1
                    gControl.ChangePlayerLife(1, "potion"); // Přidej postavě jeden život
                }
                // Если poisoned больше нуля, то отравление удаляем
                if (gControl.pPoisoned > 0) {
                    SoundsFX.Instance.Play("heal01"); // Play a sound
                    gControl.pPoisoned = 0; // Kumulace otravy je reset
                    gControl.poisonCounterText.text = "" + gControl.pPoisoned;
                    gControl.poisonCounter.SetActive(false);
                }
                
				// Zahoď a znič lektvar
				Destroy(gameObject);
			}
			else {
				// Hero life amount máx
				SoundsFX.Instance.Play("fart01");
			}
		}
	}
}
