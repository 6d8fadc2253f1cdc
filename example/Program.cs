using UnityEngine;
using UnityEngine.UI;

// The start: does the engine's part. Loads the "Main Menu" scene, plays its first second of frames,
// then presses each button named on the command line and prints the coin label after it.
public static class Program {

	static void Main (string[] args) {
		LoadMainMenu ();
		Engine.PlayFrames (1f);
		foreach (string button in args) {
			Debug.Log ("> " + button);
			Press (button);
			Engine.PlayFrames (4f);
			Debug.Log ("Coins: " + MainScreen.instance.coinsText.text);
		}
	}

	// The "Main Menu" scene's objects, as the game has them.
	public static void LoadMainMenu () {
		Application.loadedLevelName = "Main Menu";
		Application.loadedLevel = 0;
		GameObject gameObject = new GameObject ();
		Text coinsText = gameObject.AddComponent<Text> ();
		gameObject.AddComponent<MainScreen> ().coinsText = coinsText;
		gameObject.AddComponent<AdSettings> ();
		gameObject.AddComponent<InAppController> ();
		gameObject.AddComponent<OpenIABTest> ();
	}

	static void Press (string button) {
		switch (button) {
		case "banner":
			AdSettings.ShowBanner ();
			break;
		case "hidebanner":
			AdSettings.HideBannerAd ();
			break;
		case "interstitial":
			AdSettings.ShowInterstial ();
			break;
		case "chartboost":
			AdSettings.showChartboostInterstitial ();
			break;
		case "rewarded":
			AdSettings.rewardedVideo ();
			break;
		default:
			InAppController.instance.PurchaseProduct (button);
			break;
		}
	}
}
