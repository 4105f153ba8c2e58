/*
 * Captures the screen and, outside the editor, opens the Android share chooser with that image and
 * a text message attached. ShareBtnPress starts the ShareScreen coroutine only while isProcessing
 * is false, so repeated presses during a share are ignored. The coroutine captures after the frame
 * has rendered, pauses briefly, builds an ACTION_SEND intent through Unity's Java bridge and
 * launches it. It then waits for OnApplicationFocus to report focus again before clearing
 * isProcessing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ShareScreenshot : MonoBehaviour
{
    public GameObject CanvasShareObj;
    private bool isProcessing;
    private bool isFocus;

    public void ShareBtnPress()
    {
        if (!isProcessing)
        {
            StartCoroutine(ShareScreen());
        }
    }

    IEnumerator ShareScreen()
    {
        isProcessing = true;
        // A failing Android call ends the coroutine early; the lock is still released, so a
        // later press can share again.
        try
        {
            yield return new WaitForEndOfFrame();

            // On mobile a relative file name is written under persistentDataPath, which is why the
            // next line rebuilds the full path there; a scale of 1 keeps the native resolution.
            ScreenCapture.CaptureScreenshot("screenshot.png", 1);
            string destination = Path.Combine(Application.persistentDataPath, "screenshot.png");

            // Realtime wait, so it still runs when Time.timeScale is 0; it gives the capture a
            // moment before its path is handed to Android.
            yield return new WaitForSecondsRealtime(0.3f);

            // In the editor the Java bridge is skipped and the coroutine goes straight to the
            // focus wait.
            if (!Application.isEditor)
            {
                string messageText = "Try the prototype of\nDungeon Faster.\n\nhttps://play.google.com/store/apps/details?id=com.MelvaNor.WavesOT&hl=cs";
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), messageText);
                intentObject.Call<AndroidJavaObject>("setType", "image/png");

                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

                // The chooser wraps the intent so the user picks the target app.
                AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share your new score");
                currentActivity.Call("startActivity", chooser);

                // This pause lets the chooser take focus first; if isFocus were still true at the
                // check below, the lock would be released at once.
                yield return new WaitForSecondsRealtime(1f);
            }

            yield return new WaitUntil(() => isFocus);
        }
        finally
        {
            isProcessing = false;
        }
    }

    void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }
}
