/*
 * Sends in-app purchase requests either to a timed simulated purchase or to OpenIABTest, and
 * applies the reward once a purchase succeeds. In testing mode, PurchaseProduct stores the product
 * id and schedules DummyPurchase, which passes that id to OnPurchaseSuccessful. A successful
 * purchase grants coins or unlocks every theme, refreshes the active screen, records that a
 * purchase happened, and saves. Testing stays on unless Awake finds Game.isReadyForAppStore set.
 */
using UnityEngine;

public class InAppController : MonoBehaviour {

	internal static InAppController instance;
	private bool purchaseUnderProcess = false;
	/// <summary>
	/// Flag of 0 or 1, persisted under "Has Done IAP"; it becomes 1 after any successful purchase.
	/// </summary>
	public static int hasDoneIap = 0;

	internal bool isTesting = true;
	private float dummyTestingTime = 3f;
	private string currentDummyIdentifier = string.Empty;

	public static string coinPack1IAPIdentifier = "com.hot.slots.house.fun.free.priderex.coinpack1";
	public static string coinPack2IAPIdentifier = "com.hot.slots.house.fun.free.priderex.coinpack2";
	public static string coinPack3IAPIdentifier = "com.hot.slots.house.fun.free.priderex.coinpack3";
	public static string coinPack4IAPIdentifier = "com.hot.slots.house.fun.free.priderex.coinpack4";
	public static string coinPack5IAPIdentifier = "com.hot.slots.house.fun.free.priderex.coinpack5";
	public static string specialPack1 = "com.hot.slots.house.fun.free.priderex.specialcoinpack1";
	public static string unlockAllThemeIdentifier = "com.hot.slots.house.fun.free.priderex.unlockallthemes";

	void Awake () {
		instance = this;

		if (Game.isReadyForAppStore) {
			isTesting = false;
		} else {
			print ("Purchased Enable");
		}
	}

	void Start () {
		// The current value is passed as the default, so it stays 0 when the key was never saved.
		hasDoneIap = PlayerPrefs.GetInt ("Has Done IAP", hasDoneIap);
	}

	internal void OnPurchaseSuccessful (string productIdentifier, string receipt, int quantity) {
		// Identifiers matching no branch, such as specialPack1, grant nothing but still set the
		// flag and save.
		if (productIdentifier == unlockAllThemeIdentifier) {
			Game.isAllThemeUnlocked = 1;
		} else if (productIdentifier == coinPack1IAPIdentifier) {
			Game.noOfCoinsLeft += 10000;
		} else if (productIdentifier == coinPack2IAPIdentifier) {
			Game.noOfCoinsLeft += 30000;
		} else if (productIdentifier == coinPack3IAPIdentifier) {
			Game.noOfCoinsLeft += 80000;
		} else if (productIdentifier == coinPack4IAPIdentifier) {
			Game.noOfCoinsLeft += 250000;
		} else if (productIdentifier == coinPack5IAPIdentifier) {
			Game.noOfCoinsLeft += 550000;
		}

		UpdateGUI ();
		hasDoneIap = 1;
		PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);

		Game.SaveGameSettings ();

		purchaseUnderProcess = false;

		if (isTesting) {
			print ("Dummy Purchase : " + currentDummyIdentifier + " Successful");
		}

		if (productIdentifier == unlockAllThemeIdentifier) {
			// Reloads the current scene so the unlocked themes are picked up.
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	internal void UpdateGUI () {
		// Both singletons must already exist, or the refresh call fails.
		if (Application.loadedLevelName == "Main Menu") {
			Debug.Log ("hackyhack: call lobby");
			MainScreen.instance.UpdateGUI ();
		} else {
			GUIManager.instance.UpdateGUI ();
		}
	}

	internal void OnPurchaseFailed (string error) {
		Debug.Log("purchase failed with error: " + error);
		purchaseUnderProcess = false;
	}

	void DummyPurchase () {
		OnPurchaseSuccessful (currentDummyIdentifier, string.Empty, 1);
	}

	public void PurchaseProduct (string productIdentifier) {
		Debug.Log ("hackyhack: PurchaseProduct function");
		Debug.Log ("hackyhack: productid :" + productIdentifier);

		purchaseUnderProcess = true;

		if (isTesting) {
			// Stored because a method invoked by name takes no arguments, so DummyPurchase reads
			// the product from this field.
			currentDummyIdentifier = productIdentifier;
			Invoke ("DummyPurchase", dummyTestingTime);
		} else {
			OpenIABTest.instance.PurchaseProduct (productIdentifier);
		}
	}

	void RemoveActivityView () {

	}
}
