// Stand-in for the OpenIAB billing plug-in, which is not rebuilt here: no store and no payment.
// Billing is supported, and a purchase is answered unpaid unless a test itself sets answerPaid.
using System;
using System.Collections.Generic;

namespace OnePF {

	public enum OptionsVerifyMode {
		VERIFY_EVERYTHING
	}

	public enum SearchStrategy {
		INSTALLER_THEN_BEST_FIT
	}

	public class Options {

		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class OpenIAB_iOS {

		public const string STORE = "appstore";
	}

	public class OpenIAB_Android {

		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Inventory {
	}

	public class Purchase {

		public string Sku { get; internal set; }

		public override string ToString () {
			return "SKU:" + Sku;
		}
	}

	public class OpenIABEventManager {

		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public class OpenIAB {

		// Only a test's own call sets this: the stand-in has no store that takes payment.
		internal static bool answerPaid;

		public static void mapSku (string sku, string storeName, string storeSku) {
		}

		public static void init (Options options) {
			OpenIABEventManager.billingSupportedEvent?.Invoke ();
		}

		public static void purchaseProduct (string sku, string developerPayload) {
			if (answerPaid) {
				OpenIABEventManager.purchaseSucceededEvent?.Invoke (new Purchase { Sku = sku });
			} else {
				OpenIABEventManager.purchaseFailedEvent?.Invoke (6, "The store refused " + sku + ": not paid");
			}
		}

		public static void consumeProduct (Purchase purchase) {
			OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke (purchase);
		}
	}
}
