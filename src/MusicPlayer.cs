/*
 * Plays the attached AudioSource only when the MusicOn preference is 1, otherwise stops it.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public void Start()
    {
        if (PlayerPrefs.GetInt("MusicOn") == 1) { // Play music
            gameObject.GetComponent<AudioSource>().Play();
        }
        else {
            gameObject.GetComponent<AudioSource>().Stop();
        }

    }
}
