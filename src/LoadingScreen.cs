using UnityEngine;
using admob;
using Heyzap;
using UnityEngine.Advertisements;

public class LoadingScreen : MonoBehaviour {

	public static int leveltoload = 1;

	public float timer = 5f;
	
	void Start () {

		#if UNITY_ANDROID || UNITY_IOS || UNITY_WP8
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		#endif
		
		Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID"); //Banner & Interstitial
		Admob.Instance().loadInterstitial();
		Admob.Instance().showInterstitial();

		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().removeNativeBanner("Main_Large");
		Admob.Instance().removeNativeBanner("Main_Small");
		Admob.Instance().removeNativeBanner("RccGeneral_Large");
		Admob.Instance().removeNativeBanner("General_Large");
		Admob.Instance().removeNativeBanner("Level_Large");
		Admob.Instance().removeNativeBanner("Level_Small");

		Admob.Instance().interstitialEventHandler += AdClose;
		
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch();
		
		#if UNITY_ANDROID || UNITY_IPHONE
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		#endif
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showSplash();		

		Time.timeScale = 1f;
	}

	void Update () {
		
		if(timer >= 0f){
			timer -= Time.deltaTime;
		}

		if(timer <= 0f){
			Application.LoadLevel(leveltoload);
		}
	}

	// The Admob singleton outlives this screen: a handler left on it would load the level again.
	void OnDestroy () {
		Admob.Instance().interstitialEventHandler -= AdClose;
	}

	void AdClose(string eventName, string msg) {
		if (eventName == AdmobEvent.onAdClosed) {
			Application.LoadLevel(LoadingScreen.leveltoload);
			Admob.Instance().loadInterstitial();
		}
	}

}
