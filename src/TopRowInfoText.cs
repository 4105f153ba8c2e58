/*
 * Slides this UI text along local negative Y each frame with a random tilt within 2 degrees. After
 * 7 s it fades over 0.1 s and is destroyed about a second later.
 */
using UnityEngine;

public class TopRowInfoText : MonoBehaviour
{
    float timeToFade;
    float speed;
    // Use this for initialization
    void Start()
    {
        speed = -0.0004f;
        timeToFade = UnityEngine.Time.time + 7f;
        transform.Rotate(0, 0, (Random.Range(-2f, 2f)));
        transform.localScale = new Vector3(1f, 1f, 1f);
    }


    void Update()
    {
        transform.Translate(0, speed, 0);

        //Destroy
        if (UnityEngine.Time.time > timeToFade)
        {
            GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0, 0.1f, false);
            transform.Translate(0, speed, 0);
            Destroy(gameObject, 1f);
        }
    }
}
