using System;

using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.Purchasing.Security;

// Deriving this class from IStoreListener enables it to receive messages from Unity Purchasing.
public class IAPManager : MonoBehaviour, IStoreListener
{
    public GameObject saintIco;

    /// <summary>
    /// These ids are registered in InitializePurchasing and compared ordinally in ProcessPurchase.
    /// As public fields, values set in the Inspector replace these defaults and change both places
    /// at once.
    /// </summary>
    public string donation_1 = "donation_1";
    public string donation_2 = "donation_2";
    public string donation_3 = "donation_3";
    public string donation_4 = "donation_4";


    public string be_count = "be_count";
    public string be_duke = "be_duke";
    public string be_king = "be_king";
   
    public string upgrade_dukeking = "upgrade_dukeking";
    public string upgrade_countking = "upgrade_countking";
    public string upgrade_countduke = "upgrade_countduke";

    private static IAPManager instance;
    /// <summary>
    /// Searches the scene while nothing is cached. It returns null if no IAPManager exists and
    /// keeps searching on each access until one is found.
    /// </summary>
    public static IAPManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<IAPManager>();
            }
            return instance;
        }
    }


    /// <summary>
    /// Static so the store connection outlives this component. A later IAPManager sees it already
    /// set, and Start skips initializing again.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(donation_1, ProductType.Consumable);
        // Donations are consumable, so they can be bought repeatedly and each delivery adds to
        // Donated again.
        builder.AddProduct(donation_2, ProductType.Consumable);
        builder.AddProduct(donation_3, ProductType.Consumable);
        builder.AddProduct(donation_4, ProductType.Consumable);
        

        // Rank products are non-consumable, so the store keeps ownership and can deliver them
        // again on restore.
        builder.AddProduct(be_count, ProductType.NonConsumable);
        builder.AddProduct(be_duke, ProductType.NonConsumable);
        builder.AddProduct(be_king, ProductType.NonConsumable);
       

        builder.AddProduct(upgrade_dukeking, ProductType.NonConsumable);
        builder.AddProduct(upgrade_countking, ProductType.NonConsumable);
        builder.AddProduct(upgrade_countduke, ProductType.NonConsumable);


        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both references are assigned together in OnInitialized, so they are either both null or both
    /// set.
    /// </summary>
    public bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Each Buy method plays the sound as soon as BuyProductID returns, whether or not a purchase
    /// started. The outcome arrives later in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void BuyDonation1()
    {
        BuyProductID(donation_1);
        SoundsFX.Instance.Play("heartbeat01");
    }
    public void BuyDonation2()
    {
        BuyProductID(donation_2);
        SoundsFX.Instance.Play("heartbeat01");
    }
    public void BuyDonation3()
    {
        BuyProductID(donation_3);
        SoundsFX.Instance.Play("heartbeat01");
    }
    public void BuyDonation4()
    {
        BuyProductID(donation_4);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyCount()
    {
        BuyProductID(be_count);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyDuke()
    {
        BuyProductID(be_duke);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyKing()
    {
        BuyProductID(be_king);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyDukeKing()
    {
        BuyProductID(upgrade_dukeking);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyCountKing()
    {
        BuyProductID(upgrade_countking);
        SoundsFX.Instance.Play("heartbeat01");
    }

    public void BuyCountDuke()
    {
        BuyProductID(upgrade_countduke);
        SoundsFX.Instance.Play("heartbeat01");
    }
    /// <summary>
    /// Returns "error" until OnInitialized has run. ofWhat must be one of the product ids
    /// registered above.
    /// </summary>
    public string GetPriceFromStore(string ofWhat)
    {

        if (m_StoreController != null && m_StoreController.products != null)
        {
            return m_StoreController.products.WithID(ofWhat).metadata.localizedPriceString;
        }
        else
        {
            return "error";
        }
    }
    /// <summary>
    /// Failures here are only logged, and the caller gets no result back.
    /// </summary>
    void BuyProductID(string productId)
    {
        
        if (IsInitialized())
        {
            
            Product product = m_StoreController.products.WithID(productId);

           
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// The references stay null, so IsInitialized keeps returning false and every Buy call only
    /// logs. InitializePurchasing has to be called again to retry.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Handles every delivered purchase, including ones the store replays on restore. It always
    /// returns Complete, even for unrecognized ids, so the store will not deliver that purchase
    /// again and the PlayerPrefs writes below are the only record kept.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

             if (String.Equals(args.purchasedProduct.definition.id, donation_1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Donated adds the tier number, not a purchase count: a stored 5 plus a donation_3
            // gives 8. GetInt yields 0 before the first donation.
            int checkDonated = PlayerPrefs.GetInt("Donated");
            checkDonated = checkDonated + 1;
            PlayerPrefs.SetInt("Donated", checkDonated);
            // Requires an active GameObject named "Shop" carrying a ShopManager. Its Start is
            // re-run after the PlayerPrefs write, so anything it reads there sees the new value.
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
            GameObject.Find("Shop").GetComponent<ShopManager>().CreateSaintInfoText(1);
            
        }
        else if (String.Equals(args.purchasedProduct.definition.id, donation_2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            int checkDonated = PlayerPrefs.GetInt("Donated");
            checkDonated = checkDonated + 2;
            PlayerPrefs.SetInt("Donated", checkDonated);
                GameObject.Find("Shop").GetComponent<ShopManager>().Start();
                GameObject.Find("Shop").GetComponent<ShopManager>().CreateSaintInfoText(2);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, donation_3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            int checkDonated = PlayerPrefs.GetInt("Donated");
            checkDonated = checkDonated + 3;
            PlayerPrefs.SetInt("Donated", checkDonated);
                GameObject.Find("Shop").GetComponent<ShopManager>().Start();
                GameObject.Find("Shop").GetComponent<ShopManager>().CreateSaintInfoText(3);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, donation_4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            int checkDonated = PlayerPrefs.GetInt("Donated");
            checkDonated = checkDonated + 4;
            PlayerPrefs.SetInt("Donated", checkDonated);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
            GameObject.Find("Shop").GetComponent<ShopManager>().CreateSaintInfoText(4);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, be_count, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Noble holds the rank: 1 for be_count, 2 for be_duke, 3 for be_king. It is
            // overwritten, not raised, so whichever purchase is processed last sets the rank.
            PlayerPrefs.SetInt("Noble", 1);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, be_duke, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("Noble", 2);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, be_king, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("Noble", 3);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, upgrade_dukeking, StringComparison.Ordinal))
        {
            // Upgrades set the target rank directly. Dukeking and countking give 3 and countduke
            // gives 2, the same values as buying that rank outright.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("Noble", 3);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, upgrade_countking, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("Noble", 3);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, upgrade_countduke, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("Noble", 2);
            GameObject.Find("Shop").GetComponent<ShopManager>().Start();
        }

        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Logs the store-specific id rather than the general id used throughout this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
