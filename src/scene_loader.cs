/*
 * Shows the loading screen with a randomly chosen looping skeleton animation, then after two
 * seconds loads the named scene asynchronously while writing its percentage to the progress text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class scene_loader : MonoBehaviour {

	public GameObject loadingScreen;
	public Spine.Unity.SkeletonAnimation skeleton;
	public Text progressText;
	public void LoadScene(string sceneName)
	{
		progressText.text = string.Empty;
		loadingScreen.SetActive (true);

		// The integer overload of Random.Range excludes the upper bound, so rand is 1 to 9 and
		// exactly one branch matches.
		int rand =Random.Range(1,10);
		if (rand==1) {
			skeleton.state.AddAnimation(0, "Attack",true,0);
		}

		if (rand==2) {
			skeleton.state.AddAnimation(0, "Death",true,0);
		}
		if (rand==3) {
				skeleton.state.AddAnimation(0, "Defend",true,0);
		}
		if (rand==4) {
				skeleton.state.AddAnimation(0, "Hit",true,0);
		}
		if (rand==5) {
				skeleton.state.AddAnimation(0, "Idle1",true,0);
		}
		if (rand==6) {
				skeleton.state.AddAnimation(0, "Jump",true,0);
		}
		if (rand==7) {
				skeleton.state.AddAnimation(0, "Paralyzed",true,0);
		}
		if (rand==8) {
				skeleton.state.AddAnimation(0, "Sleep",true,0);
		}
		if (rand==9) {
				
				skeleton.state.AddAnimation(0, "Walk",true,0);
		}

		StartCoroutine(LoadAsynchronously(sceneName));
	}

	IEnumerator LoadAsynchronously(string scene)
	{
		yield return new WaitForSeconds(2f);

		AsyncOperation operation = SceneManager.LoadSceneAsync(scene);

		while (!operation.isDone)
		{
			// LoadSceneAsync reports progress up to 0.9 before activation, so dividing by 0.9
			// rescales it; 0.45 becomes 0.5 and shows "50%".
			float progress = Mathf.Clamp01 (operation.progress / .9f);
			progressText.text = (int)(progress * 100f) + "%";
			yield return null;
		}
	}

};
