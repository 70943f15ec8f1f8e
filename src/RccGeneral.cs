/*
 * Controls a vehicle level. Start resets the static outcome flags, the panels, time and audio,
 * shows the level description, and disables the car controller until StartGame. Update polls the
 * touch Pause button and watches isMissionComplete and isMissionFailed. After a countdown, each
 * outcome shows its panel, stops time and audio, shows one interstitial through a provider
 * fallback chain, and, on completion, writes a level unlock pref. The button handlers resume,
 * restart, or load the menu or the next scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class RccGeneral : MonoBehaviour
{
    public GameObject completePanel;
    public GameObject failPanel;
    public GameObject pausePanel;
    public GameObject LevelDesription;
    public GameObject QuadBike;
    public GameObject HidePauseButton;

    /// <summary>
    /// Seconds between the flag being set and the panel appearing, counted down with
    /// Time.deltaTime.
    /// </summary>
    public float completeTimer = 3;
    public float FailTimer = 3;

    /// <summary>
    /// Static so other scripts can set it without a reference to this object. Statics persist
    /// across scene loads, so Start clears both flags.
    /// </summary>
    public static bool isMissionComplete = false;
    public static bool isMissionFailed;

    /// <summary>
    /// Shared by the pause, complete and fail paths. One interstitial at most is shown per
    /// instance, whichever path comes first; the next scene load creates a fresh instance.
    /// </summary>
    private bool once;
    /// <summary>
    /// Limits the medium-rectangle banner from the complete and fail paths to a single showing.
    /// </summary>
    private bool native;
    /// <summary>
    /// Keeps the LevelCompleted event to one send; failSent does the same for LevelFailed.
    /// </summary>
    private bool completeSent;
    private bool failSent;

    // Use this for initialization
    void Start()
    {
        completePanel.SetActive(false);
        failPanel.SetActive(false);
        pausePanel.SetActive(false);
        isMissionComplete = false;
        isMissionFailed = false;

        Time.timeScale = 1;
        AudioListener.pause = false;
        LevelDesription.SetActive(true);
        // The vehicle cannot be driven until StartGame enables this component again.
        QuadBike.GetComponent<RCC_CarControllerV3>().enabled = false;
        HidePauseButton.SetActive(false);

        // Resets static indices on two other classes, since statics keep their values from a
        // previous play of the level.
        AnimationWorking.Index = 0;
        General.Index = 0;

        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing stops time, swaps in the pause panel and a larger banner, and on the first pause
        // tries to show an interstitial.
        if (TouchControlsKit.InputManager.GetButtonDown("Pause"))
        {
            Time.timeScale = 0;
            pausePanel.SetActive(true);
            HidePauseButton.SetActive(false);
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

            if (!once)
            {
                // Fallback order: the first provider that reports an ad ready shows it. The last
                // branch calls StartAppWrapper.showAd without any readiness check, then loadAd,
                // presumably to request the next ad.
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    once = true;
                }
                else if (Heyzap.HZInterstitialAd.isAvailable())
                {
                    Heyzap.HZInterstitialAd.show();
                    once = true;
                }
                else if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                    // Preloads right after showing, so a later HasPreloadedInterstitial check can
                    // succeed.
                    AppLovin.PreloadInterstitial();
                    once = true;
                }
                else
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                    once = true;
                }
            }

        }

        // This runs every frame while the flag holds, also after time stops; the event is sent once.
        if (isMissionComplete)
        {
        	// Track an event.
        	if (!completeSent)
				Analytics.CustomEvent("LevelCompleted", new Dictionary<string, object>
	        		{
				    });
            completeSent = true;
            // With completeTimer = 3 at 60 fps, the panel appears after about 180 frames. Once
            // timeScale is 0, deltaTime is 0, so the timer stays at or below 0 and the block below
            // runs again every frame.
            completeTimer -= Time.deltaTime;
            if (completeTimer <= 0)
            {
                completePanel.SetActive(true);
                HidePauseButton.SetActive(false);
                 AudioListener.pause = true;
                if (!native)
                {
                    admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
                    native = true;
                }
                Time.timeScale = 0;
                // Unlock next Level
                if (Application.loadedLevelName == "RccScene01")
                {
                    PlayerPrefs.SetInt("Level01", 1);
                }

                if (Application.loadedLevelName == "RccScene02")
                {
                    PlayerPrefs.SetInt("Level03", 1);
                }

                if (Application.loadedLevelName == "RccScene03")
                {
                    PlayerPrefs.SetInt("Level05", 1);
                }

                if (Application.loadedLevelName == "RccScene04")
                {
                    PlayerPrefs.SetInt("Level07", 1);
                }
                if (Application.loadedLevelName == "RccScene05")
                {
                    PlayerPrefs.SetInt("Level09", 1);
                }
                if (Application.loadedLevelName == "RccScene06")
                {
                    PlayerPrefs.SetInt("Level11", 1);
                }
                if (Application.loadedLevelName == "RccScene07")
                {
                    PlayerPrefs.SetInt("Level13", 1);
                }
                if (Application.loadedLevelName == "RccScene08")
                {
                    PlayerPrefs.SetInt("Level15", 1);
                }
                // This path checks AppLovin before HZInterstitialAd, the reverse of the pause
                // path.
                if (!once)
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        once = true;
                    }
                    else if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                        AppLovin.PreloadInterstitial();
                        once = true;
                    }
                    else if (Heyzap.HZInterstitialAd.isAvailable())
                    {
                        Heyzap.HZInterstitialAd.show();
                        once = true;
                    }
                    else
                    {
                        StartApp.StartAppWrapper.showAd();
                        StartApp.StartAppWrapper.loadAd();
                        once = true;
                    }
                }
            }
        }

        if (isMissionFailed)
        {
        		if (!failSent)
	        		Analytics.CustomEvent("LevelFailed", new Dictionary<string, object>
	        		{
				    });
            // The failure path works like the completion one: the same delay, the repeated
            // per-frame run once time stops, and no unlock.
            failSent = true;
            FailTimer -= Time.deltaTime;
            if (FailTimer <= 0)
            {
                failPanel.SetActive(true);
                HidePauseButton.SetActive(false);
                if (!native)
                {
                    admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
                    native = true;
                }
                // frame stop
                AudioListener.pause = true;
                Time.timeScale = 0;
                if (!once)
                {
                    // On failure, HZInterstitialAd is tried first.
                    if (Heyzap.HZInterstitialAd.isAvailable())
                    {
                        Heyzap.HZInterstitialAd.show();
                        once = true;
                    }
                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        once = true;
                    }
                    else if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                        AppLovin.PreloadInterstitial();
                        once = true;
                    }
                    else
                    {
                        StartApp.StartAppWrapper.showAd();
                        StartApp.StartAppWrapper.loadAd();
                        once = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes what the pause branch set: time, audio, the pause button, and the banner it showed.
    /// </summary>
    public void ResumeButton()
    {
        pausePanel.SetActive(false);
        Time.timeScale = 1;
        AudioListener.pause = false;
        HidePauseButton.SetActive(true);
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    /// <summary>
    /// Reloads the current scene by index. Start then resets the static flags for the new run.
    /// </summary>
    public void RestartButton()
    {
        Application.LoadLevel(Application.loadedLevel);
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    public void MainMenuButton()
    {
        admob.Admob.Instance().loadInterstitial();
        // Loads scene 0 with LoadingScreen.leveltoload set to 1, the same pattern
        // MainMenu.Tutorial uses with 3.
        LoadingScreen.leveltoload = 1;
        Application.LoadLevel(0);
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    /// <summary>
    /// Ends the description phase that Start sets up: hides the description, enables driving and
    /// shows the pause button.
    /// </summary>
    public void StartGame()
    {
        LevelDesription.SetActive(false);
        QuadBike.GetComponent<RCC_CarControllerV3>().enabled = true;
        HidePauseButton.SetActive(true);
    }

    public void NextButton()
    {
        // Always loads scene index 2, whichever level was just played.
        Application.LoadLevel(2);
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    public void RateUsButton()
    {
        	Analytics.CustomEvent("Rating Us", new Dictionary<string, object>
        		{
			    });
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
