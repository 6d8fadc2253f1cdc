/*
 * Shows Chartboost ads at the default location and caches the next ad right after each request;
 * ShowInterstial with showIfNotCached true skips the cache check and returns true.
 */
using ChartboostSDK;

public static class MyChartboost {

	internal static bool ShowInterstial (bool showIfNotCached) {
		bool isShown = showIfNotCached || Chartboost.hasInterstitial (CBLocation.Default);
		if (isShown) {
			Chartboost.showInterstitial (CBLocation.Default);
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
		return isShown;
	}

	internal static void ShowRewardedVideo () {
		Chartboost.showRewardedVideo (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}
}
