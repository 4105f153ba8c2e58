using UnityEngine;

public class InfoText01 : MonoBehaviour {

	public float timeToFade;
	public float speed;
	public float destroyIn = 1.0f;

	/// <summary>
	/// timeToFade starts as a delay and becomes an absolute time here: a delay of 2 at Time.time 10
	/// gives 12.
	/// </summary>
	void Start () {

		//getting the alarm no sooner than this time:
		timeToFade = Time.time + timeToFade;
		//randomize the rotation of text:
		transform.Rotate(0f, 0f, Random.Range (-2.5f, 2.5f));
		transform.localScale = new Vector3(1, 1, 1);
		
	}
	
	
	void Update () {

		transform.Translate(0, speed, 0);

		if (Time.time > timeToFade){
			gameObject.GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha (0.0f, 0.1f, false);
			transform.Translate(0, speed, 0);
			Destroy(gameObject,destroyIn);
		}
	
	}
}
