using UnityEngine;

public class OptionsManager : MonoBehaviour
{
    public GameObject musicOn;
    public GameObject soundsOn;
    public GameObject tutorialOn;
    public GameObject gpgsiOn;

    /// <summary>
    /// Each toggle shows as on only when its saved value is exactly 1. A missing key reads as 0,
    /// which shows the toggle as off.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("MusicOn") == 1) {
            musicOn.SetActive(true);
        }
        else {
            musicOn.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SoundsOn") == 1) {
            soundsOn.SetActive(true);
        }
        else {
            soundsOn.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Tutorial") == 1) {
            tutorialOn.SetActive(true);
        }
        else {
            tutorialOn.SetActive(false);
        }

        if (PlayerPrefs.GetInt("GPGSLog") == 1) {
            gpgsiOn.SetActive(true);
        }
        else {
            gpgsiOn.SetActive(false);
        }
    }

    // Flips one setting ("MusicOn", "SoundsOn", "Tutorial" or "GPGSLog") between 0 and 1 and shows the marks again;
    // any other key (a purchase such as "Noble") changes nothing. The music follows its switch at once.
    public void SwitchOption(string key)
    {
        if (key != "MusicOn" && key != "SoundsOn" && key != "Tutorial" && key != "GPGSLog") {
            return;
        }
        SoundsFX.Instance.Play("confirm01");
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) == 1 ? 0 : 1);
        Start();
        if (key == "MusicOn") {
            FindObjectOfType<MusicPlayer>().Start();
        }
    }
}
