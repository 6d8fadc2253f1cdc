// Stand-in for the Chartboost plug-in, which is not rebuilt here: no ad network and no server.
// Caching succeeds at once; a cached ad is shown once; a rewarded video pays the reward that this stand-in fixes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {

		public static readonly CBLocation Default = new CBLocation ("Default");

		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public enum CBImpressionError {
		NO_AD_FOUND
	}

	public class Chartboost {

		/// <summary>
		/// This reward is fixed here, whereas the real SDK passes the amount configured for the
		/// location on the Chartboost dashboard.
		/// </summary>
		internal const int rewardedVideoReward = 100;

		static readonly HashSet<CBLocation> cachedInterstitials = new HashSet<CBLocation> ();
		static readonly HashSet<CBLocation> cachedRewardedVideos = new HashSet<CBLocation> ();

		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> willDisplayVideo;

		public static void cacheInterstitial (CBLocation location) {
			cachedInterstitials.Add (location);
		}

		public static bool hasInterstitial (CBLocation location) {
			return cachedInterstitials.Contains (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cachedInterstitials.Remove (location)) {
				Debug.Log ("Chartboost interstitial shown at " + location);
			}
		}

		public static void cacheRewardedVideo (CBLocation location) {
			cachedRewardedVideos.Add (location);
			didCacheRewardedVideo?.Invoke (location);
		}

		/// <summary>
		/// All events fire synchronously inside this one call with no playback, whereas the real
		/// SDK raises them as the video loads, plays and closes.
		/// </summary>
		public static void showRewardedVideo (CBLocation location) {
			if (!cachedRewardedVideos.Contains (location)) {
				didFailToLoadRewardedVideo?.Invoke (location, CBImpressionError.NO_AD_FOUND);
			} else if (shouldDisplayRewardedVideo == null || shouldDisplayRewardedVideo (location)) {
				cachedRewardedVideos.Remove (location);
				didDisplayRewardedVideo?.Invoke (location);
				didCompleteRewardedVideo?.Invoke (location, rewardedVideoReward);
				didCloseRewardedVideo?.Invoke (location);
				didDismissRewardedVideo?.Invoke (location);
			}
		}
	}
}
