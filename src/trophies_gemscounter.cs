/*
 * Shows the stored "gems" total on this Text at Start and whenever RefreshCounter is called.
 */
using UnityEngine;

public class trophies_gemscounter : MonoBehaviour {

	// Use this for initialization
	void Start () {
        RefreshCounter();
	}
	
	public void RefreshCounter()
    {
        GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetInt("gems");
    }
}
