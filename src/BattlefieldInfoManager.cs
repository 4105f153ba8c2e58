/*
 * Spawns floating battle text. Each Create method clones one prefab at the given position with no
 * rotation, writes the string into its Text component and sometimes overrides its colour. It then
 * parents the clone to canvasTransform so the text shows on that canvas. Callers reach the scene's
 * single component through Instance, which finds it lazily. The methods share no state besides the
 * prefab and canvas references, so they can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattlefieldInfoManager : MonoBehaviour
{
    public GameObject floatInfoText;
    public GameObject floatInfoText2;
    public GameObject floatInfoText3;
    public GameObject floatInfoText4;
    public GameObject floatSmallText;
    public GameObject floatSmallTextRed;
    public GameObject floatBigText;
    public GameObject topRowMinusText;
    public GameObject topRowInfoText;

    /// <summary>
    /// Parent for every spawned text. SetParent is called with its default, which keeps the world
    /// position passed to Instantiate.
    /// </summary>
    public RectTransform canvasTransform;

    RectTransform canvasUI;

    /// <summary>
    /// Pozor, je to Singleton
    /// </summary>
    static BattlefieldInfoManager instance;
    public static BattlefieldInfoManager Instance
    {
        get
        {
            // The scene is searched only while the cached reference is null. If no component
            // exists, Instance returns null and the search runs again on the next access.
            if (instance == null)
            {
                instance = FindObjectOfType<BattlefieldInfoManager>();
            }
            return instance;
        }
    }

    public void CreateInfoText(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatInfoText, textPosition, Quaternion.identity);

        text.GetComponent<Text>().text = infoText;
        // Forces white over whatever colour the prefab has; CreateInfoText2 to 4 and the top-row
        // methods keep the prefab's own colour.
        text.GetComponent<Text>().color = Color.white;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateInfoText2(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatInfoText2, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateInfoText3(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatInfoText3, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateInfoText4(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatInfoText4, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateSmallText(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatSmallText, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.GetComponent<Text>().color = Color.yellow;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateRedText(string infoText, Vector3 textPosition)
    {
        // Uses the same prefab as CreateSmallText; only the red tint set below tells the two
        // apart.
        var text = Instantiate(floatSmallText, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.GetComponent<Text>().color = Color.red;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateTopRowMinusText(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(topRowMinusText, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateTopRowInfoText(string infoText, Vector3 textPosition)
    {
        // Logs the text to the console on every call.
        print("Delam nahore inftext "+ infoText);
        var text = Instantiate(topRowInfoText, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.transform.SetParent(canvasTransform);
    }

    public void CreateBigText(string infoText, Vector3 textPosition)
    {
        var text = Instantiate(floatBigText, textPosition, Quaternion.identity);
        text.GetComponent<Text>().text = infoText;
        text.GetComponent<Text>().color = Color.yellow;
        text.transform.SetParent(canvasTransform);
    }
}
