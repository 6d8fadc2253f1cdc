using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdSettings : MonoBehaviour{
	
	//	Sorted in order. First element has higher priority.
	internal static string[] adNetworks = new string[] { "admob", "chartboost" };
    static string admobInterstialIDAndroid = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    static string admobBannerIDAndroid = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    static string admobInterstialIDIOS = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    static string admobBannerIDIOS = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    //Alternates between the ad networks
    static int adNetworkIndex = 0;

	//Singleton instance
	internal static AdSettings instance;
	public bool showAdOnStartup = true;

	void Awake(){

        Debug.Log("hackyhack: awake function called");

        //Keep instance alive through scene changes
        if(instance == null) {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }else{
            Destroy(gameObject);
            return;
        }

        //Initialize ad networks
#if UNITY_IOS
        MyADMobScript.Initialize(admobInterstialIDIOS, admobBannerIDIOS);
#else
        MyADMobScript.Initialize(admobInterstialIDAndroid, admobBannerIDAndroid);
#endif
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

	}

	
	void Start(){
		if(showAdOnStartup)
			Invoke("ShowBootupAd", 0.1f);
	}


	void ShowBootupAd(){
		ShowInterstial(AdSettings.adNetworks[0]);
	}

	public static void ShowInterstial(){
        adNetworkIndex = (adNetworkIndex + 1) % adNetworks.Length;
        Debug.Log("hackyhack:ads_random = " + adNetworkIndex);
		ShowInterstial(AdSettings.adNetworks[adNetworkIndex]);
	}

    public static void ShowBanner()
    {
        MyADMobScript.ShowBanner (GoogleMobileAds.Api.AdPosition.Top);
    }

	public static bool ShowInterstial(string type){
		switch(type){
		case "admob":
			return MyADMobScript.ShowInterstial();
		case "chartboost":
            return MyChartboost.ShowInterstial(false);
		default:
			return true;
		}
	}
    public static void rewardedVideo() 
    {
        Debug.Log("hackyhack: AdSettings.cs - rewardedVideo");
        MyChartboost.ShowRewardedVideo();
    }

    public static void showChartboostInterstitial() 
    {
        Debug.Log("hackyhack: AdSettings.cs - chartboostInterstitial");
        MyChartboost.ShowInterstial(false);
    }

	internal static void HideBannerAd(){
		MyADMobScript.HideBanner();
	}

	#region RewardedVideo
	void OnEnable()
	{
		// Listen to all impression-related events

		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		ChartboostSDK.Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		ChartboostSDK.Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		ChartboostSDK.Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		ChartboostSDK.Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		ChartboostSDK.Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		ChartboostSDK.Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	void OnDisable()
	{
		// Remove event handlers
		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		ChartboostSDK.Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		ChartboostSDK.Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		ChartboostSDK.Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		ChartboostSDK.Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		ChartboostSDK.Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		ChartboostSDK.Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
	}
	
	bool shouldDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
		// This is a good place to decide if video ad should be shown or not.
		// Return true if it is OK to show a video and false if it is not.
		return true;
	}
	
	void didDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
	}
	
	void didCacheRewardedVideo(ChartboostSDK.CBLocation location) {
	}
	
	void didFailToLoadRewardedVideo(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
        Debug.Log("hackyhack: AdSettings.cs fail to load rewarded video");
	}
	
	void didDismissRewardedVideo(ChartboostSDK.CBLocation location) {
        Debug.Log("hackyhack: AdSettings.cs dismis rewarded video");
	}
	
	void didCloseRewardedVideo(ChartboostSDK.CBLocation location) {
	}
	
	void didClickRewardedVideo(ChartboostSDK.CBLocation location) {
	}
	
	void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward) {
        Game.noOfCoinsLeft += reward;
        UpdateGUI ();
        Debug.Log("hackyhack: AdSettings.cs complete rewarded video. Reward: " + reward);
        Game.SaveGameSettings();
	}
	
	void willDisplayVideo(ChartboostSDK.CBLocation location) {
	}


	internal void UpdateGUI ()
	{
        if (Application.loadedLevelName == "Main Menu") {
			MainScreen.instance.UpdateGUI ();
		} else {
			GUIManager.instance.UpdateGUI ();
		}
	}
	#endregion
}
