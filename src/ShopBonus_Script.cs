/*
 * Credits a gem bonus and plays its reward effect. AddTeethBonus adds the amount to the saved
 * "gems" value, plays a sound, leaves a stamp where the bonus button was, destroys the button and
 * starts GemsUpEffects. That coroutine spawns one gem icon per gem and sends each one toward the
 * "GemsIco" object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopBonus_Script : MonoBehaviour
{
    public GameObject gemIco;
    public int gems;
    float timer;
    public GameObject bonusButton;
    public GameObject canvasForButt;
    public GameObject stamp;

    public void AddTeethBonus(int howmuch)
    {
        print("pridavam " + howmuch + "zubu.");
        int gems = PlayerPrefs.GetInt("gems");
        gems += howmuch;
        PlayerPrefs.SetInt("gems", gems);
        SoundsFX.Instance.Play("plesk01");

        // The stamp is created under the button to take its placement, then moved under this
        // object with its world position kept, so it survives the button's removal below.
        GameObject sig = Instantiate(stamp, bonusButton.transform);
        sig.transform.SetParent(transform);

        Destroy(bonusButton);
        // The coroutine runs on this object, not on the destroyed button, so it continues. A zero
        // or negative amount spawns no icons, though the saved value still changes.
        StartCoroutine(GemsUpEffects(howmuch));
    }

    public IEnumerator GemsUpEffects(int howmuch)// where je cil kam pujdou zuby
    {
        print("Pridavam " + howmuch + " zubu.");
        GameObject where = GameObject.Find("GemsIco");
        int gemsNow = PlayerPrefs.GetInt("gems");
        int keepGems = PlayerPrefs.GetInt("gems");

        gemsNow += howmuch;

        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < howmuch; i++)
        {
            GameObject signal = Instantiate(gemIco, GameObject.Find("Trophies").transform);// Efect v poli STATS
            signal.transform.position = transform.position;
            signal.GetComponent<SpriteRenderer>().sortingLayerName = "Top UI";
            signal.GetComponent<SpriteRenderer>().sortingOrder = 15;

            // The target is set before the effect's coroutine starts; that coroutine also runs on
            // this object.
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlusTrophies());
            keepGems++;

            // For 5 gems the icons appear over about 0.5 to 1 second, after the initial 0.5-second
            // wait.
            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        }
        yield return null;
    }
}
