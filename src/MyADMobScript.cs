/*
 * Wraps AdMob ads. Initialize stores the banner ID and loads one interstitial, and it must run
 * before ShowInterstial, which otherwise dereferences a null interstitial. The banner view is
 * built and loaded on the first ShowBanner and reused after that, so HideBanner does nothing
 * before then.
 */
using GoogleMobileAds.Api;

public static class MyADMobScript {

	static InterstitialAd interstitial;
	static BannerView bannerView;
	static string bannerID;

	internal static void Initialize (string interstitialID, string bannerID) {
		MyADMobScript.bannerID = bannerID;
		interstitial = new InterstitialAd (interstitialID);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	internal static void ShowBanner (AdPosition position) {
		if (bannerView == null) {
			bannerView = new BannerView (bannerID, AdSize.Banner, position);
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
		bannerView.Show ();
	}

	internal static void HideBanner () {
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	internal static bool ShowInterstial () {
		bool isLoaded = interstitial.IsLoaded ();
		if (isLoaded) {
			interstitial.Show ();
		}
		// The next interstitial is requested whether or not one was shown, so the return value
		// speaks only for this call.
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
		return isLoaded;
	}
}
