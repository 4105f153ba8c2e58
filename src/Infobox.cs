/*
 * Shows one card's preview object at a time. ShowInfo first hides every active object tagged
 * "cardpreview". It then rebuilds the cardsPreview array from the inspector fields below and
 * activates the entry picked by a 1-based card id. For most ids it also asks that preview's
 * CardPreview to show price 0. InitializePreview fills the same slot mapping but relies on the
 * array already existing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Infobox : MonoBehaviour
{
    /// <summary>
    /// Slot index is the card id minus one. ShowInfo replaces this array on every call, so values
    /// assigned to it in the inspector do not last past the first ShowInfo.
    /// </summary>
    public GameObject[] cardsPreview;

    /// <summary>
    /// The order of these fields is the order of slots 0 to 34 in cardsPreview, so a new card
    /// preview must go into both slot lists with a matching index.
    /// </summary>
    [Header(" InfoBox PREVIEWS (OLD)")]
    public GameObject cardBASEPreview;
    public GameObject cardATTACKPreview;
    public GameObject cardFIREBALLPreview;
    public GameObject cardMAGICSHIELDPreview;
    public GameObject cardMAGNETPreview;
    public GameObject cardDETECTIONPreview;
    public GameObject cardSLEEPPreview;
    public GameObject cardREGENERATIONPreview;
    public GameObject cardVAMPIRISEPreview;
    public GameObject cardMERCENARYPreview;
    public GameObject cardCOINSUPPreview;
    public GameObject cardREFLECTIONPreview;
    public GameObject cardTPCHANGEPreview;
    public GameObject cardBOSSATTACKPreview;
    public GameObject cardBOSSDEFFPreview;
    public GameObject cardBARBAR01Preview;
    public GameObject cardTHIEF01Preview;
    public GameObject cardSORCERER01Preview;
    public GameObject cardPALADIN01Preview;
    public GameObject cardPOISONSTABPreview;
    public GameObject cardDEADARMPreview;
    public GameObject cardPARALYZEPreview;
    public GameObject cardSWAPPreview;
    public GameObject cardEVILBLOODPreview;
    public GameObject cardMERCENARYPLUSPreview;
    public GameObject cardNIGHTSHADOWPreview;
    public GameObject cardCARDSHREDPreview;
    public GameObject cardMAXLIFEUPPreview;
    public GameObject cardMINIONFATALKILLPreview;
    public GameObject cardWENDIGOPreview;
    public GameObject cardBACKUPPreview;
    public GameObject cardFAIRPLAYPreview;
    public GameObject cardHEALINGSPREEPreview;
    public GameObject cardBALANCEPreview;
    public GameObject cardGODMODEPreview;

    
    /// <summary>
    /// Only kind "card" shows anything, and idNumber must be 1 to 35. For example, idNumber 3 reads
    /// slot 2, which holds cardFIREBALLPreview. An id outside that range throws
    /// IndexOutOfRangeException, and an unassigned field for the chosen slot gives a null
    /// reference.
    /// </summary>
    public void ShowInfo(string kind, int idNumber )
    {
        
        // Hiding comes first so that, once the call ends, the newly chosen preview is the only one
        // left visible.
        HideAllPreview();
        print(idNumber);
        // A fresh 35-slot array is built on each call, so field changes made at runtime are picked
        // up the next time a card is shown.
        cardsPreview = new GameObject[35];


        cardsPreview[0] = cardBASEPreview;
        cardsPreview[1] = cardATTACKPreview;
        cardsPreview[2] = cardFIREBALLPreview;
        cardsPreview[3] = cardMAGICSHIELDPreview;
        cardsPreview[4] = cardMAGNETPreview;
        cardsPreview[5] = cardDETECTIONPreview;
        cardsPreview[6] = cardSLEEPPreview;
        cardsPreview[7] = cardREGENERATIONPreview;
        cardsPreview[8] = cardVAMPIRISEPreview;
        cardsPreview[9] = cardMERCENARYPreview;
        cardsPreview[10] = cardCOINSUPPreview;
        cardsPreview[11] = cardREFLECTIONPreview;
        cardsPreview[12] = cardTPCHANGEPreview;
        cardsPreview[13] = cardBOSSATTACKPreview;
        cardsPreview[14] = cardBOSSDEFFPreview;
        cardsPreview[15] = cardBARBAR01Preview;
        cardsPreview[16] = cardTHIEF01Preview;
        cardsPreview[17] = cardSORCERER01Preview;
        cardsPreview[18] = cardPALADIN01Preview;
        cardsPreview[19] = cardPOISONSTABPreview;
        cardsPreview[20] = cardDEADARMPreview;
        cardsPreview[21] = cardPARALYZEPreview;
        cardsPreview[22] = cardSWAPPreview;
        cardsPreview[23] = cardEVILBLOODPreview;
        cardsPreview[24] = cardMERCENARYPLUSPreview;
        cardsPreview[25] = cardNIGHTSHADOWPreview;
        cardsPreview[26] = cardCARDSHREDPreview;
        cardsPreview[27] = cardMAXLIFEUPPreview;
        cardsPreview[28] = cardMINIONFATALKILLPreview;
        cardsPreview[29] = cardWENDIGOPreview;
        cardsPreview[30] = cardBACKUPPreview;
        cardsPreview[31] = cardFAIRPLAYPreview;
        cardsPreview[32] = cardHEALINGSPREEPreview;
        cardsPreview[33] = cardBALANCEPreview;
        cardsPreview[34] = cardGODMODEPreview;
       
        

        // With any other kind, the call only hides the previews and leaves nothing shown.
        if (kind == "card")
        {
            
            cardsPreview[idNumber - 1].SetActive(true);

            // Ids 16 to 19 map to slots 15 to 18 (BARBAR01, THIEF01, SORCERER01 and PALADIN01) and
            // are shown without a ShowPrice call. Every other shown preview must carry a
            // CardPreview component.
            if (idNumber != 16 && idNumber != 17 && idNumber != 18 && idNumber != 19)
            {
                cardsPreview[idNumber - 1].GetComponent<CardPreview>().ShowPrice(0);
            }

        }

    }

    public void HideAllPreview()
    {  
        // FindGameObjectsWithTag returns only active objects, so previews that are already
        // inactive are skipped. A preview missing the "cardpreview" tag stays visible.
        GameObject[] shownPreviews = GameObject.FindGameObjectsWithTag("cardpreview");
        for (int i = 0; i < shownPreviews.Length; i++)
        {
            shownPreviews[i].SetActive(false);
        }
    }

    /// <summary>
    /// Writes the same mapping as ShowInfo but does not allocate, so cardsPreview must already hold
    /// at least 35 elements or the first assignment past its end throws.
    /// </summary>
    void InitializePreview()
    {
        
        cardsPreview[0] = cardBASEPreview;
        cardsPreview[1] = cardATTACKPreview;
        cardsPreview[2] = cardFIREBALLPreview;
        cardsPreview[3] = cardMAGICSHIELDPreview;
        cardsPreview[4] = cardMAGNETPreview;
        cardsPreview[5] = cardDETECTIONPreview;
        cardsPreview[6] = cardSLEEPPreview;
        cardsPreview[7] = cardREGENERATIONPreview;
        cardsPreview[8] = cardVAMPIRISEPreview;
        cardsPreview[9] = cardMERCENARYPreview;
        cardsPreview[10] = cardCOINSUPPreview;
        cardsPreview[11] = cardREFLECTIONPreview;
        cardsPreview[12] = cardTPCHANGEPreview;
        cardsPreview[13] = cardBOSSATTACKPreview;
        cardsPreview[14] = cardBOSSDEFFPreview;
        cardsPreview[15] = cardBARBAR01Preview;
        cardsPreview[16] = cardTHIEF01Preview;
        cardsPreview[17] = cardSORCERER01Preview;
        cardsPreview[18] = cardPALADIN01Preview;
        cardsPreview[19] = cardPOISONSTABPreview;
        cardsPreview[20] = cardDEADARMPreview;
        cardsPreview[21] = cardPARALYZEPreview;
        cardsPreview[22] = cardSWAPPreview;
        cardsPreview[23] = cardEVILBLOODPreview;
        cardsPreview[24] = cardMERCENARYPLUSPreview;
        cardsPreview[25] = cardNIGHTSHADOWPreview;
        cardsPreview[26] = cardCARDSHREDPreview;
        cardsPreview[27] = cardMAXLIFEUPPreview;
        cardsPreview[28] = cardMINIONFATALKILLPreview;
        cardsPreview[29] = cardWENDIGOPreview;
        cardsPreview[30] = cardBACKUPPreview;
        cardsPreview[31] = cardFAIRPLAYPreview;
        cardsPreview[32] = cardHEALINGSPREEPreview;
        cardsPreview[33] = cardBALANCEPreview;
        cardsPreview[34] = cardGODMODEPreview;
        
        

    }
    

}
