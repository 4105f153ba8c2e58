/*
 * Shows a store price in a UI label. On Start it runs a coroutine that waits, one frame at a time,
 * until IAPManager reports it is initialized. It then writes the price of the product chosen by
 * itemType into this object's Text component. The text is set once and is not updated later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadPrice_script : MonoBehaviour
{
    /// <summary>
    /// Picked in the Inspector. Each value selects one product field on IAPManager in the switch
    /// inside LoadThisPrice, so a new value needs a matching case or the label keeps its scene
    /// text.
    /// </summary>
    public enum ItemType
    {
        Count,
        Duke,       // šlechtic
        King,       // král
        DukeToKing, // šlechtic na krále
        CountToKing,
        CountToDuke,
        Donate1,     // dáreček 1-4
        Donate2,
        Donate3,
        Donate4
    }
    public ItemType itemType; 

    // Start is called before the first frame update
    void Start()
    {
        // Runs as a coroutine so the wait for store initialization is spread across frames instead
        // of blocking Start.
        StartCoroutine(LoadThisPrice());
    }

    IEnumerator LoadThisPrice()
    {
        // If initialization never completes, this loop keeps yielding and the label is never
        // written.
        while (!IAPManager.Instance.IsInitialized()) {  
            yield return null;
        }
        // An itemType with no matching case falls through the switch and leaves the text
        // unchanged.
        switch (itemType)
        {
            case ItemType.Count:
                // The empty-string prefix turns whatever GetPriceFromStore returns into a string.
                // GetComponent needs a Text component on this same GameObject.
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.be_count);
                break;
            case ItemType.Duke:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.be_duke);
                break;
            case ItemType.King:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.be_king);
                break;
            case ItemType.DukeToKing:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.upgrade_dukeking);
                break;
            case ItemType.CountToKing:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.upgrade_countking);
                break;
            case ItemType.CountToDuke:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.upgrade_countduke);
                break;
            case ItemType.Donate1:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.donation_1);
                break;
            case ItemType.Donate2:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.donation_2);
                break;
            case ItemType.Donate3:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.donation_3);
                break;
            case ItemType.Donate4:
                GetComponent<Text>().text = "" + IAPManager.Instance.GetPriceFromStore(IAPManager.Instance.donation_4);
                break;
        }
    }
}
