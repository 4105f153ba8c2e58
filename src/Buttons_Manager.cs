using UnityEngine;

/// <summary>
/// Navigation buttons shared by the scenes (object "Buttons Manager"): back to the main menu, scene
/// changes through the loading screen, and the end of the tutorial.
/// </summary>
public class Buttons_Manager : MonoBehaviour
{
	// In the Menu: closes the deck view and every other panel, shows the main menu and marks it as
	// the current one (so Back quits from there). In any other scene: goes back to the Menu.
	public void ToMainMenu ()
	{
		Menu_Manager menu = FindObjectOfType<Menu_Manager>();
		if (menu == null)
		{
			LoadScene("Menu");
			return;
		}

		SoundsFX.Instance.Play("confirm01");
		menu.cardsManagerUI.SetActive(false);
		menu.selectHeroMenu.SetActive(false);
		menu.trophiesMenu.SetActive(false);
		menu.shopMenu.SetActive(false);
		menu.optionsMenu.SetActive(false);
		menu.loadForm.SetActive(false);
		menu.mainMenu.SetActive(true);
		menu.inMenu = "main";
	}

	// Through the scene's "Scene Loader" loading screen.
	public void LoadScene (string sceneName)
	{
		SoundsFX.Instance.Play("confirm01");
		GameObject.Find("Scene Loader").GetComponent<scene_loader>().LoadScene(sceneName);
	}

	// The tutorial's last button: the tutorial is over, and the Menu opens the hero list once.
	public void TutorialDone ()
	{
		PlayerPrefs.SetInt("Tutorial", 0);
		PlayerPrefs.SetString("TutorialDone", "yes");
		LoadScene("Menu");
	}
}
