using UnityEngine;

/// <summary>
/// A dwarf of the outro. Outro_Manager.GetOut sets getOut: the dwarf hides its text cloud, walks
/// to outOfScene on the simulated clock and then disappears. outOfScene must be a scene point
/// outside the dwarf (the hero is walked to dwarf3's outOfScene too).
/// </summary>
public class Dwarves_outro_script : MonoBehaviour {

	public GameObject textCloud;
	public bool getOut;
	public GameObject outOfScene;

	// One unit per second, the pace of Outro_Manager.MoveHero (0.02 a frame).
	float speed = 1f;

	void Update () {
		if (!getOut) return;
		textCloud.SetActive(false);
		Vector3 target = outOfScene.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (transform.position == target) gameObject.SetActive(false);
	}
}
