/*
 * Connects the game to in-app billing through OpenIAB. Start publishes the component as a static
 * instance, maps each product SKU to its iOS store ID and initializes the Google store;
 * PurchaseProduct then starts a purchase. Results arrive later as OpenIABEventManager events,
 * which reach the handlers only while the component is enabled. A successful purchase is reported
 * to InAppController and then consumed unless it is the unlock-all item; a failed one is reported
 * as well. _label holds text describing the latest event, and _inventory holds the last non-null
 * inventory.
 */
using UnityEngine;
using OnePF;

/// <summary>
/// Please note that this scene contains all standard tests methods for every store (Google Play, Amazon, Apple AppStore, etc).
/// You need to create items and setup them before testing.
/// </summary>
public class OpenIABTest : MonoBehaviour
{

    private const string SKU = "sku";
    private const string SKU_coinPack1 = "com.hot.slots.house.fun.free.priderex.coinpack1";
    private const string SKU_coinPack2 = "com.hot.slots.house.fun.free.priderex.coinpack2";
    private const string SKU_coinPack3 = "com.hot.slots.house.fun.free.priderex.coinpack3";
    private const string SKU_coinPack4 = "com.hot.slots.house.fun.free.priderex.coinpack4";
    private const string SKU_coinPack5 = "com.hot.slots.house.fun.free.priderex.coinpack5";
    private const string SKU_specialPack1 = "com.hot.slots.house.fun.free.priderex.specialcoinpack1";
    private const string SKU_unlockAll = "com.hot.slots.house.fun.free.priderex.unlockallthemes";

    /// <summary>
    /// Assigned in Start, not Awake, so it stays null for callers that run before this component's
    /// first frame; a later instance overwrites it.
    /// </summary>
    public static OpenIABTest instance;
    private bool _isInitialized;
    private Inventory _inventory;
    private string _label = string.Empty;

    /// <summary>
    /// Each handler added here is removed in OnDisable, so a disabled component gets no store
    /// callbacks; a new handler needs a line in both methods.
    /// </summary>
    void OnEnable()
    {
		// Subscribe for store events
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void Start()
    {
        instance = this;
		
        // Each call registers the SKU constant on the left as sold under the right-hand ID in the
        // iOS store, so the same constants can be used on every platform.
        OpenIAB.mapSku(SKU_coinPack1, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.coinpack1");
        OpenIAB.mapSku(SKU_coinPack2, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.coinpack2");
        OpenIAB.mapSku(SKU_coinPack3, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.coinpack3");
        OpenIAB.mapSku(SKU_coinPack4, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.coinpack4");
        OpenIAB.mapSku(SKU_coinPack5, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.coinpack5");
		OpenIAB.mapSku(SKU_specialPack1, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.specialcoinpack1");
		OpenIAB.mapSku(SKU_unlockAll, OpenIAB_iOS.STORE, "com.vegas.party.slots.casino.unlockallthemes");
		
        // Set your Google Play key
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        // Supplies the Google store's key, which the VERIFY_EVERYTHING mode below relies on to
        // check purchases.
        var map = new System.Collections.Generic.Dictionary<string, string>() { { OpenIAB_Android.STORE_GOOGLE, key } };
        
        // Configure OpenIAB
        var options = new Options
        {
            checkInventoryTimeoutMs = 20000,
            discoveryTimeoutMs = 10000,
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING,
            prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE },
            storeKeys = map,
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
        };

		// Results arrive as events: billingSupportedEvent on success, billingNotSupportedEvent
		// with an error message otherwise.
		OpenIAB.init(options);

    }

    /// <summary>
    /// The identifier is passed through unchanged with an empty payload; the outcome comes back
    /// through purchaseSucceededEvent or purchaseFailedEvent.
    /// </summary>
    public void PurchaseProduct (string productIdentifier)
    {
        OpenIAB.purchaseProduct(productIdentifier, string.Empty);
    }
    
    private void billingSupportedEvent()
    {
        _isInitialized = true;
		Debug.Log("billingSupportedEvent");
    }
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
        
		// A null inventory leaves the previous _label and _inventory in place.
		if (inventory != null)
		{
			_label = inventory.ToString();
			_inventory = inventory;
		}

	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		
		_label = error;
	}

	private void purchaseSucceededEvent(Purchase purchase)
	{
        Debug.Log ("Product SKU: " + purchase.Sku);
        // The purchase is credited with a quantity of 1 before it is consumed, so the reward
        // stands even if the consume step later fails.
        InAppController.instance.OnPurchaseSuccessful(purchase.Sku, string.Empty, 1);


        // Consuming releases a coin pack so it can be bought again, while unlock-all stays owned
        // as a one-time purchase.
        if (purchase.Sku != SKU_unlockAll)
        {
            //Consume purchase
            OpenIAB.consumeProduct(purchase);
        }

        Debug.Log ("purchaseSucceededEvent: " + purchase);

		_label = "PURCHASED:" + purchase.ToString();
	}

	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		// InAppController receives only the message text.
		InAppController.instance.OnPurchaseFailed(errorMessage);
		
		_label = "Purchase Failed: " + errorMessage;
	}

    private void consumePurchaseSucceededEvent(Purchase purchase) {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        
        _label = "CONSUMED: " + purchase.ToString();
    }

    /// <summary>
    /// A failed consume is only recorded, because the purchase was already credited in
    /// purchaseSucceededEvent.
    /// </summary>
    private void consumePurchaseFailedEvent(string error) {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        _label = "Consume Failed: " + error;
    }
}
