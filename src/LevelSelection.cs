using UnityEngine;
using admob;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour {

	public GameObject mission02L;
	public GameObject mission03L;
	public GameObject mission04L;
	public GameObject mission05L;
	public GameObject mission06L;
	public GameObject mission07L;
	public GameObject mission08L;
	public GameObject mission09L;
	public GameObject mission10L;
	public GameObject mission11L;
	public GameObject mission12L;
	public GameObject mission13L;
	public GameObject mission14L;
	public GameObject mission15L;

	void Start () {

		Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		
		Time.timeScale = 1f;
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.R)){
			PlayerPrefs.SetInt("Level01",0);
			PlayerPrefs.SetInt("Level02",0);
			PlayerPrefs.SetInt("Level03",0);
			PlayerPrefs.SetInt("Level04",0);
			PlayerPrefs.SetInt("Level05",0);
			PlayerPrefs.SetInt("Level06",0);
			PlayerPrefs.SetInt("Level07",0);
			PlayerPrefs.SetInt("Level08",0);
			PlayerPrefs.SetInt("Level09",0);
			PlayerPrefs.SetInt("Level10",0);
			PlayerPrefs.SetInt("Level11",0);
			PlayerPrefs.SetInt("Level12",0);
			PlayerPrefs.SetInt("Level13",0);
			PlayerPrefs.SetInt("Level14",0);
			PlayerPrefs.SetInt("Level15",0);
		}

		if(PlayerPrefs.GetInt("Level01") == 1){
			mission02L.SetActive(false);
		}
		else{
			mission02L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level02") == 1){
			mission03L.SetActive(false);
		}
		else{
			mission03L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level03") == 1){
			mission04L.SetActive(false);
		}
		else{
			mission04L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level04") == 1){
			mission05L.SetActive(false);
		}
		else{
			mission05L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level05") == 1){
			mission06L.SetActive(false);
		}
		else{
			mission06L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level06") == 1){
			mission07L.SetActive(false);
		}
		else{
			mission07L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level07") == 1){
			mission08L.SetActive(false);
		}
		else{
			mission08L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level08") == 1){
			mission09L.SetActive(false);
		}
		else{
			mission09L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level09") == 1){
			mission10L.SetActive(false);
		}
		else{
			mission10L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level10") == 1){
			mission11L.SetActive(false);
		}
		else{
			mission11L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level11") == 1){
			mission12L.SetActive(false);
		}
		else{
			mission12L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level12") == 1){
			mission13L.SetActive(false);
		}
		else{
			mission13L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level13") == 1){
			mission14L.SetActive(false);
		}
		else{
			mission14L.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level14") == 1){
			mission15L.SetActive(false);
		}
		else{
			mission15L.SetActive(true);
		}

	}


	public void mission01Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level01Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 4;
		Application.LoadLevel(0);
	}

	public void mission02Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level02Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 5;
		Application.LoadLevel(0);
	}

	public void mission03Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level03Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 7;
		Application.LoadLevel(0);
	}

	public void mission04Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level04Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 8;
		Application.LoadLevel(0);
	}

	public void mission05Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level05Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 10;
		Application.LoadLevel(0);
	}

	public void mission06Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level06Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 11;
		Application.LoadLevel(0);
	}

	public void mission07Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level07Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 13;
		Application.LoadLevel(0);
	}

	public void mission08Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level08Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 14;
		Application.LoadLevel(0);
	}
	
	public void mission09Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level09Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 16;
		Application.LoadLevel(0);
	}

	public void mission10Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level10Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 17;
		Application.LoadLevel(0);
	}

	public void mission11Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level11Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 19;
		Application.LoadLevel(0);
	}

	public void mission12Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level12Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 20;
		Application.LoadLevel(0);
	}

	public void mission13Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level13Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 22;
		Application.LoadLevel(0);
	}

	public void mission14Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level14Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 23;
		Application.LoadLevel(0);
	}

	public void mission15Button(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Level15Started", new Dictionary<string, object>{});
		#endif

		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 25;
		Application.LoadLevel(0);
	}


	public void Back(){
		Admob.Instance().loadInterstitial();
		
		LoadingScreen.leveltoload = 1;
		Application.LoadLevel(0);
	}

}
