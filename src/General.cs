using UnityEngine;
using System;
using admob;
using Heyzap;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class General : MonoBehaviour {
	
	public GameObject completePanel;
	public GameObject failPanel;
	public GameObject pausePanel;

	public GameObject RF_Zoom;
	public GameObject showGun;
	
	public GameObject DescriptionPanel;
	public GameObject[] EnemySoldiers;
	public GameObject[] OurPlayers;

	
	public static int Index;
	
	public int counter;
	public int EnemyCount;

	public GameObject GUI;
	public GameObject HidePauseButton;
	public GameObject HideFireButton;	

	public float completeTimer = 2f;

	public static bool isMissionComplete = false;
	public static bool isMissionFailed = false;
	public static bool StartMission;
	public static bool TutorialMission;

	bool once;
	bool native;
	
	// Use this for initialization
	void Start () {
		
		completePanel.gameObject.SetActive(false);
		failPanel.gameObject.SetActive(false);
		pausePanel.gameObject.SetActive(false);

		showGun.gameObject.SetActive(true);
		
		isMissionComplete = false;
		isMissionFailed = false;
		Time.timeScale = 1f;
		
		AudioListener.pause = false;


		EnemyHealth.counter = 0;
		
		StartMission = false;
		TutorialMission = false;

		DescriptionPanel.gameObject.SetActive(true);	


		for (int i = 0; i < EnemyCount; i++) {
			EnemySoldiers[i].GetComponent<NavMeshAgent>().enabled = false;
		}

		
		for (int i = 0; i < EnemyCount; i++) {
			EnemySoldiers[i].GetComponent<Animator>().enabled = false;
		}


		for (int i = 0; i < EnemyCount; i++) {
			EnemySoldiers[i].SetActive(true);
		}

		
		if(Application.loadedLevel == 3){
			TutorialMission = true;
		}
		
		if(TutorialMission == true){
			GUI.SetActive(true);
			StartMission = true;
		}

		HidePauseButton.SetActive(false);
		HideFireButton.SetActive(false);
		
		OurPlayers[Index].SetActive(true);
		
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(StartMission == true){

			if (TouchControlsKit.InputManager.GetButtonDown("Pause"))
			{
				AudioListener.pause = true;
				
				Admob.Instance().removeBanner("defaultBanner");

				pausePanel.gameObject.SetActive(true);

				showGun.gameObject.SetActive(false);
				RF_Zoom.GetComponent<Gun>().Zooming = false;

				Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
				
				
				for (int i = 0; i < EnemyCount; i++) {
					// A killed soldier's object is destroyed: it is skipped.
					if(!EnemySoldiers[i]) continue;
					EnemySoldiers[i].GetComponent<NavMeshAgent>().enabled = false;
				}
				
				for (int i = 0; i < EnemyCount; i++) {
					if(!EnemySoldiers[i]) continue;
					EnemySoldiers[i].GetComponent<Animator>().enabled = false;
				}

				for (int i = 0; i < EnemyCount; i++) {
					if(!EnemySoldiers[i]) continue;
					EnemySoldiers[i].gameObject.SetActive(false);
				}


				Time.timeScale = 0f;
				StartMission = false;
				
				if(once == false){
					if(Advertisement.IsReady()){
						Advertisement.Show();
						once = true;
					}
					else if(HZInterstitialAd.isAvailable()){
						HZInterstitialAd.show();
						once = true;
					}
					else if(AppLovin.HasPreloadedInterstitial()){
						AppLovin.ShowInterstitial ();
						AppLovin.PreloadInterstitial ();
						once = true;
					}
					else{
						StartApp.StartAppWrapper.showAd();
						StartApp.StartAppWrapper.loadAd();
						once = true;
					}
				}

			}

			if(isMissionComplete == true){  //MissionComplete

				#if UNITY_ANDROID || UNITY_IPHONE
				Analytics.CustomEvent("LevelCompleted", new Dictionary<string, object>{});
				#endif

				completePanel.gameObject.SetActive(true);
			
				AudioListener.pause = true;

				RF_Zoom.GetComponent<Gun>().Zooming = false;

				showGun.gameObject.SetActive(false);

				StartMission = false;
				

				if(native == false){
					Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
					native = true;
				}
				

				if(Application.loadedLevelName == "Scene01"){
					PlayerPrefs.SetInt("Level02",1);
				}

				if(Application.loadedLevelName == "Scene02"){
					PlayerPrefs.SetInt("Level04",1);
				}

				if(Application.loadedLevelName == "Scene03"){
					PlayerPrefs.SetInt("Level06",1);
				}

				if(Application.loadedLevelName == "Scene04"){
					PlayerPrefs.SetInt("Level08",1);
				}

				if(Application.loadedLevelName == "Scene05"){
					PlayerPrefs.SetInt("Level10",1);
				}
				
				if(Application.loadedLevelName == "Scene06"){
					PlayerPrefs.SetInt("Level12",1);
				}

				if(Application.loadedLevelName == "Scene07"){
					PlayerPrefs.SetInt("Level14",1);
				}

				if(once == false){
					if(Advertisement.IsReady()){
						Advertisement.Show();
						once = true;
					}
					else if(HZInterstitialAd.isAvailable()){
						HZInterstitialAd.show();
						once = true;
					}
					else if(AppLovin.HasPreloadedInterstitial()){
						AppLovin.ShowInterstitial ();
						AppLovin.PreloadInterstitial ();
						once = true;
					}
					else if(Admob.Instance().isInterstitialReady()){
						Admob.Instance().loadInterstitial();
						Admob.Instance().showInterstitial();
                    }
					else{
						StartApp.StartAppWrapper.showAd();
						StartApp.StartAppWrapper.loadAd();
						once = true;
					}
				}
			}

			if(isMissionFailed == true){  //MissionFailed

				#if UNITY_ANDROID || UNITY_IPHONE
				Analytics.CustomEvent("LevelFailed", new Dictionary<string, object>{});
				#endif

				failPanel.gameObject.SetActive(true);
				AudioListener.pause = true;

				showGun.gameObject.SetActive(false);
				RF_Zoom.GetComponent<Gun>().Zooming = false;

				StartMission = false;

				if(native == false){
					Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
					native = true;
				}

				if(once == false){
					if(HZInterstitialAd.isAvailable()){
						HZInterstitialAd.show();
						once = true;
					}
					else if(Advertisement.IsReady()){
						Advertisement.Show();
						once = true;
					}
					else if(AppLovin.HasPreloadedInterstitial()){
						AppLovin.ShowInterstitial ();
						AppLovin.PreloadInterstitial ();
						once = true;
					}
					else if(Admob.Instance().isInterstitialReady()){
						Admob.Instance().loadInterstitial();
						Admob.Instance().showInterstitial();
					}
					else{
						StartApp.StartAppWrapper.showAd();
						StartApp.StartAppWrapper.loadAd();
						once = true;
					}
				}
			}
			
			if(EnemyHealth.counter >= counter){
				completeTimer -= Time.deltaTime;

				if(completeTimer <= 0f){
					isMissionComplete = true;
					if(TutorialMission == true)
					{
						GUI.SetActive(false);
						Admob.Instance().removeNativeBanner("General_Large");
						Admob.Instance().removeBanner("defaultBanner");
					}
				}
			}
			
		}
		
		
		
	}

	public void Proceed()
	{
		Application.LoadLevel(2);
		Admob.Instance().removeNativeBanner("General_Large");
		Admob.Instance().removeBanner("defaultBanner");
	}

	public void NextButton(){
		Application.LoadLevel("_LevelSelection");
		
		Admob.Instance().removeNativeBanner("General_Large");
		Admob.Instance().removeBanner("defaultBanner");
	}

	public void RestartButton(){
		Application.LoadLevel(Application.loadedLevel);
		
		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().removeNativeBanner("General_Large");
	}

	public void MainMenuButton(){

		Admob.Instance().loadInterstitial();

		LoadingScreen.leveltoload = 1;
		Application.LoadLevel(0);

		Admob.Instance().removeNativeBanner("General_Large");
		Admob.Instance().removeBanner("defaultBanner");
	}

	public void RateUsButton(){
		#if UNITY_ANDROID || UNITY_IPHONE
		Analytics.CustomEvent("Rating Us", new Dictionary<string, object>{});
		#endif
		
		#if UNITY_ANDROID
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		#endif
	}

	public void ResumeButton(){

		Admob.Instance().removeBanner("defaultBanner");
		
		pausePanel.SetActive(false);
		showGun.SetActive(true);
		RF_Zoom.GetComponent<Gun>().Zooming = true;
		
		for (int i = 0; i < EnemyCount; i++) {
			if(!EnemySoldiers[i]) continue;
			EnemySoldiers[i].GetComponent<NavMeshAgent>().enabled = true;
		}
		
		for (int i = 0; i < EnemyCount; i++) {
			if(!EnemySoldiers[i]) continue;
			EnemySoldiers[i].GetComponent<Animator>().enabled = true;
		}

		for (int i = 0; i < EnemyCount; i++) {
			if(!EnemySoldiers[i]) continue;
			EnemySoldiers[i].SetActive(true);
		}

		
		Time.timeScale = 1f;
		AudioListener.pause = false;
		
		StartMission = true;

		Admob.Instance().removeNativeBanner("General_Large");
		Admob.Instance().removeBanner("defaultBanner");
		
	}

	public void StartGame(){

		DescriptionPanel.SetActive(false);
		
		for (int i = 0; i < EnemyCount; i++) {
			EnemySoldiers[i].GetComponent<NavMeshAgent>().enabled = true;
		}
		
		for (int i = 0; i < EnemyCount; i++) {
			EnemySoldiers[i].GetComponent<Animator>().enabled = true;
		}
		
		HidePauseButton.SetActive (true);
		HideFireButton.SetActive (true);

		FPSInputControllerMobile.HideZoomButton = false;
		
		StartMission = true;
		
	}

}
