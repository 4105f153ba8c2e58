/*
 * Slides this UI text along local negative Y at a random per-frame speed, with a random tilt
 * within 5 degrees. After a random 3 to 5 s it fades over 0.1 s and is destroyed about a second
 * later.
 */
using UnityEngine;

public class TopRowMinusText : MonoBehaviour
{
    float timeToFade;
    float speed;
    // Use this for initialization
    void Start()
    {
        speed = Random.Range(-0.0005f, -0.001f);
        timeToFade = UnityEngine.Time.time + Random.Range(3f, 5f);
        transform.Rotate(0, 0, Random.Range(-5f, 5f));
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
