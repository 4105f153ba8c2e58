/*
 * Shows and hides two overlay buttons. blockingButton covers the board while active. enterButton
 * waits for a tap that hides it and asks the object named "Game Controller" to enter the door.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tento script spravuje panel, ktery znepristupnuje hraci hraci plochu. Kazdy jeho dotyk se zaznamenava
/// </summary>
/// 
public class Blocking_Canvas_Script : MonoBehaviour
{

    public GameObject blockingButton;
    public GameObject enterButton;

    void Start()
    {

        // Block followed by Unblock leaves the blocking button inactive once the scene starts.
        Block();

        Unblock();
    }


    public void Unblock()
    {
        blockingButton.SetActive(false);
    }


    //--------------------------

    public System.Collections.IEnumerator UnblockAfterTime(float waitingTime)
    {
        // Runs only through StartCoroutine; the button stays active for waitingTime seconds of
        // scaled time.
        yield return new WaitForSeconds(waitingTime);

        blockingButton.SetActive(false);

        yield return null;
    }


    public void Block()
    {
        blockingButton.SetActive(true);
    }



    public void BlockAndWait()
    {
        enterButton.SetActive(true);
    }



    public void UnblockAndEnter()
    {
        enterButton.SetActive(false);

        GameObject.Find("Game Controller").GetComponent<Game_Controller>().EnterDoor();
    }


    System.Collections.IEnumerator SetBlockOff()
    {
        yield return new WaitForFixedUpdate();

        blockingButton.SetActive(false);


    }

}
