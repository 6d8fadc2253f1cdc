/*
 * Drives the game through the example's scene setup and checks coins, saved settings and printed
 * plug-in output. The tests share static engine, game and plug-in state, so parallel runs are
 * turned off. The constructor sends Console output into a buffer that Read drains, and Dispose
 * destroys every scene object, resets the statics by hand and restores the console.
 */
using System;
using System.IO;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the "Main Menu" scene as the example does, reads what the game and the stand-ins print,
// and leaves no object, subscription or setting behind.
public class GameTests : IDisposable {

	/// <summary>
	/// Kept so Dispose can put the real console back after the buffer has replaced it.
	/// </summary>
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
	}

	public void Dispose () {
		// Each Destroy removes all components of that object from the scene, so the count falls
		// and the loop ends.
		while (Engine.scene.Count > 0) {
			UnityEngine.Object.Destroy (Engine.scene[0].gameObject);
		}
		// Static values outlive destroyed objects and persist between tests, so they are reset
		// here to match a fresh start.
		AdSettings.instance = null;
		OpenIAB.answerPaid = false;
		Game.isReadyForAppStore = true;
		Game.noOfCoinsLeft = 0;
		Game.isAllThemeUnlocked = 0;
		InAppController.hasDoneIap = 0;
		PlayerPrefs.SetInt ("Has Done IAP", 0);
		Console.SetOut (console);
	}

	static void Load () {
		Program.LoadMainMenu ();
		// One second is played, so every Start has run and the boot interstitial, due about a
		// tenth of a second in, has already fired.
		Engine.PlayFrames (1f);
	}

	string Read () {
		string text = output.ToString ();
		// Clearing makes the next Read return only output written after this call.
		output.GetStringBuilder ().Clear ();
		return text;
	}

	[Fact]
	public void StartUpStartsTheStoreRestoresIapAndShowsTheBootInterstitialAfterATenthOfASecond () {
		PlayerPrefs.SetInt ("Has Done IAP", 1);
		Program.LoadMainMenu ();
		// At 0.05 s Start has run, so billing is reported, but the boot interstitial is not yet
		// due.
		Engine.PlayFrames (0.05f);
		string started = Read ();
		Assert.Contains ("billingSupportedEvent", started);
		Assert.DoesNotContain ("interstitial", started);
		Assert.Equal (1, InAppController.hasDoneIap);
		// The clock moves to 0.15 s, past the interstitial's delay, so it now shows.
		Engine.PlayFrames (0.1f);
		Assert.Contains ("AdMob interstitial", Read ());
	}

	[Fact]
	public void InterstitialsAlternateNetworksAndAnUnknownNetworkShowsNothing () {
		Load ();
		Read ();
		AdSettings.ShowInterstial ();
		// Two calls show one ad from each network; the test does not check their order.
		AdSettings.ShowInterstial ();
		string alternated = Read ();
		Assert.Contains ("Chartboost interstitial shown", alternated);
		Assert.Contains ("AdMob interstitial", alternated);
		// An unknown network still returns true, yet the next check shows that no ad was
		// displayed.
		Assert.True (AdSettings.ShowInterstial ("unknown"));
		Assert.DoesNotContain ("shown", Read ());
		AdSettings.showChartboostInterstitial ();
		Assert.Contains ("Chartboost interstitial shown", Read ());
	}

	[Fact]
	public void BannerShowsAtTheTopAndHides () {
		Load ();
		AdSettings.ShowBanner ();
		Assert.Contains ("banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown at the Top", Read ());
		AdSettings.HideBannerAd ();
		Assert.Contains ("banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX hidden", Read ());
	}

	[Fact]
	public void EachRewardedVideoAddsItsRewardRefreshesTheLabelAndSaves () {
		Load ();
		AdSettings.rewardedVideo ();
		AdSettings.rewardedVideo ();
		// Two videos at 100 each give 200 coins, which must also appear as the label "200" and the
		// saved value.
		int coins = 2 * Chartboost.rewardedVideoReward;
		Assert.Equal (coins, Game.noOfCoinsLeft);
		Assert.Equal (coins.ToString (), MainScreen.instance.coinsText.text);
		Assert.Equal (coins, PlayerPrefs.GetInt ("No Of Coins Left", 0));
	}

	[Fact]
	public void ASecondAdSettingsIsDestroyedSoAVideoPaysOnce () {
		Load ();
		// The second AdSettings is added after load; a single reward of 100, not 200, shows that
		// only one instance pays.
		new GameObject ().AddComponent<AdSettings> ();
		AdSettings.rewardedVideo ();
		Assert.Equal (Chartboost.rewardedVideoReward, Game.noOfCoinsLeft);
	}

	[Fact]
	public void OutsideTheMainMenuTheGUIManagerLabelIsRefreshed () {
		Load ();
		// With another level name, the refresh is expected on the GUIManager label instead of the
		// main screen's.
		Application.loadedLevelName = "Level 1";
		GameObject level = new GameObject ();
		level.AddComponent<GUIManager> ().coinsText = level.AddComponent<Text> ();
		AdSettings.rewardedVideo ();
		Assert.Equal (Chartboost.rewardedVideoReward.ToString (), GUIManager.instance.coinsText.text);
	}

	[Fact]
	public void TheStoreRefusesAnUnpaidPurchaseAndNothingIsCredited () {
		Load ();
		InAppController.instance.PurchaseProduct (InAppController.coinPack1IAPIdentifier);
		// Four seconds give any delayed completion time to fire; the refused purchase still
		// credits nothing.
		Engine.PlayFrames (4f);
		Assert.Contains ("purchase failed with error", Read ());
		Assert.Equal (0, Game.noOfCoinsLeft);
		Assert.Equal (0, InAppController.hasDoneIap);
	}

	[Fact]
	public void APaidCoinPackAddsItsCoinsIsSavedAndConsumed () {
		Load ();
		OpenIAB.answerPaid = true;
		InAppController.instance.PurchaseProduct (InAppController.coinPack2IAPIdentifier);
		// The credit is checked with no frames played, so a paid pack is applied within the
		// purchase call.
		Assert.Equal (30000, Game.noOfCoinsLeft);
		Assert.Equal ("30000", MainScreen.instance.coinsText.text);
		Assert.Equal (30000, PlayerPrefs.GetInt ("No Of Coins Left", 0));
		Assert.Equal (1, PlayerPrefs.GetInt ("Has Done IAP", 0));
		Assert.Contains ("consumePurchaseSucceededEvent", Read ());
	}

	[Fact]
	public void APaidUnlockOfAllThemesReloadsTheLevelAndIsNotConsumed () {
		Load ();
		OpenIAB.answerPaid = true;
		InAppController.instance.PurchaseProduct (InAppController.unlockAllThemeIdentifier);
		Assert.Equal (1, Game.isAllThemeUnlocked);
		Assert.Equal (1, PlayerPrefs.GetInt ("Is All Theme Unlocked", 0));
		string log = Read ();
		Assert.Contains ("LoadLevel: 0", log);
		// Unlocking all themes reloads level 0, and no consume event appears, unlike the coin
		// packs.
		Assert.DoesNotContain ("consumePurchaseSucceededEvent", log);
	}

	[Fact]
	public void OffTheStoreBuildADummyPurchaseCompletesThreeSecondsLater () {
		// Load ends at t = 1; the dummy purchase is due at t = 4, so playing to 3.5 credits
		// nothing and playing to 4.5 adds the 10000 coins.
		Game.isReadyForAppStore = false;
		Load ();
		InAppController.instance.PurchaseProduct (InAppController.coinPack1IAPIdentifier);
		Engine.PlayFrames (2.5f);
		Assert.Equal (0, Game.noOfCoinsLeft);
		Engine.PlayFrames (1f);
		Assert.Equal (10000, Game.noOfCoinsLeft);
		Assert.Contains ("Dummy Purchase : " + InAppController.coinPack1IAPIdentifier + " Successful", Read ());
	}
}
