// Stand-in for the Google Mobile Ads plug-in (AdMob), which is not rebuilt here: no ad network and no server.
// An ad loads at once; showing or hiding one writes a line.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdPosition {
		Top
	}

	public class AdSize {

		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {

		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
		}

		public void Show () {
			Debug.Log ("AdMob banner " + adUnitId + " shown at the " + position);
		}

		public void Hide () {
			Debug.Log ("AdMob banner " + adUnitId + " hidden");
		}
	}

	public class InterstitialAd {

		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (loaded) {
				Debug.Log ("AdMob interstitial " + adUnitId + " shown");
				loaded = false;
			}
		}
	}
}
