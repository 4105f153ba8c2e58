/*
 * Animates a short-lived count popup. The normal count text drifts up and fades, and the gold
 * tooth image fades. After five seconds a second noble text appears if the Noble pref is 0, and
 * the object removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeetCountPreview_Script : MonoBehaviour
{
    private float timeForNoble;
    private bool nobleTextOn;

    public GameObject normal;
    public Text normalTeethText;

    public GameObject nobles;
    public Text noblesTeethText;

    private Color normTColor;
    private Color noblTColor;

    public GameObject goldTooth;
    private Color bZubu;


    // Use this for initialization
    void Start()
    {
        normal.SetActive(true);

        timeForNoble = Time.time + 5.0f;

        SoundsFX.Instance.Play("magic01");


    }

    // Update is called once per frame
    void Update()
    {
        // All changes are per frame, so their speed depends on frame rate. At 60 fps the alpha
        // drops 0.06 per second, so text starting at 1 is still about 0.4 near the 10-second
        // removal.
        normalTeethText.transform.Translate(0, 0.002f, 0);
        normTColor = normalTeethText.color;
        normTColor.a -= 0.001f;
        normalTeethText.color = normTColor;

        bZubu = goldTooth.GetComponent<Image>().color;
        bZubu.a -= 0.001f;
        goldTooth.GetComponent<Image>().color = bZubu;

        // The nobleTextOn flag makes the noble text and its sound start only once.
        if (Time.time > timeForNoble && !nobleTextOn && PlayerPrefs.GetInt("Noble") == 0)
        {
            nobleTextOn = true;
            nobles.SetActive(true);
            SoundsFX.Instance.Play("magic01");
        }

        if (nobleTextOn)
        {
            noblesTeethText.transform.Translate(0, 0.001f, 0);
            noblTColor = noblesTeethText.color;
            noblTColor.a -= 0.002f;
            noblesTeethText.color = noblTColor;
        }


        // This is called every frame, and each call asks for removal of the object 10 seconds
        // later.
        Destroy(gameObject, 10.0f);
    }
}
