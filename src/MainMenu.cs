/*
 * Runs the main menu screen. Start shows a medium-rectangle banner and sets time back to normal
 * speed. Each Update shows the privacy panel until the "Agreed" pref is 1, and copies the isToggle
 * sound state to AudioListener.pause and to the two sound icons. The button handlers flip that
 * state, open store or policy pages, or load other scenes.
 */
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Shown while sound is paused, that is while isToggle is true.
    /// </summary>
    public GameObject soundOn;
    public GameObject soundOff;
    /// <summary>
    /// True means muted. Update reads it every frame, so SoundButton only needs to flip it.
    /// </summary>
    public bool isToggle;

    bool native = false;
    public GameObject PrivacyPolicy;

    // Use this for initialization
    void Start()
    {
        // Uses the "defaultBanner" tag, so the removeBanner call in PlayButton can find and remove
        // this banner.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
        
        // Pausing, completing or failing a level in RccGeneral sets timeScale to 0. Returning to
        // the menu would otherwise leave time stopped.
        Time.timeScale = 1;
        native = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The policy panel shows until the player agrees to it.
        PrivacyPolicy.SetActive(PlayerPrefs.GetInt("Agreed") != 1);
       
        // Exactly one of these two blocks runs each frame, so the icons and the audio always match
        // isToggle.
        if (isToggle)
        {
            AudioListener.pause = true;
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }

        if (!isToggle)
        {
            AudioListener.pause = false;

            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }
    }

    public void PlayButton()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        Application.LoadLevel("_LevelSelection");
    }

    public void SoundButton()
    {
        isToggle = !isToggle;
    }

    public void RateUsButton()
    {
        Analytics.CustomEvent("Rating Us", new Dictionary<string, object>
        {
        });
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void moreGamesButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void Tutorial()
    {
        // Loads scene 0 with LoadingScreen.leveltoload set to 3. RccGeneral.MainMenuButton uses
        // the same pattern with 1.
        LoadingScreen.leveltoload = 3;
        Application.LoadLevel(0);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void ReadPolicy()
    {
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }

    public void Agree()
    {
        // Update hides the privacy panel on the next frame, because it reads this pref every
        // frame.
        PlayerPrefs.SetInt("Agreed", 1);
    }
}
