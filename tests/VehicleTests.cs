/*
 * Drives the vehicle levels through RccGeneral the same way as the sniper tests: StartGame enables
 * the vehicle controller, pause and resume toggle time and audio, and the static isMissionComplete
 * and isMissionFailed flags raise their panels after a delay. Vehicle scenes sit at every third
 * index from 4 and unlock odd-numbered level keys.
 */
using UnityEngine;
using Xunit;

public class VehicleTests
{
    [Fact]
    public void VehicleLevelStartsPausesAndCompletesThreeSecondsLater()
    {
        Game.Play(4);
        var level = Engine.Find<RccGeneral>();
        var vehicle = level.QuadBike.GetComponent<RCC_CarControllerV3>();
        Assert.True(level.LevelDesription.activeSelf && !vehicle.enabled);
        level.StartGame();
        Assert.True(vehicle.enabled && level.HidePauseButton.activeSelf);
        Engine.Press("Pause");
        Assert.True(Time.timeScale == 0f && level.pausePanel.activeSelf);
        Assert.Equal(1, Game.Count("[Unity Ads] interstitial shown"));
        level.ResumeButton();
        Assert.True(Time.timeScale == 1f && !AudioListener.pause && !level.pausePanel.activeSelf);
        RccGeneral.isMissionComplete = true;
        // The complete panel appears between 2.9 and 3.1 seconds after the flag is set, pausing
        // audio and time and writing Level01.
        Engine.Wait(2.9f);
        Assert.False(level.completePanel.activeSelf);
        Engine.Wait(0.2f);
        Assert.True(level.completePanel.activeSelf && AudioListener.pause && Time.timeScale == 0f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level01"));
        // The completion analytics event is counted only after a further second.
        Engine.Wait(1f);
        Assert.Equal(1, Game.Count("[Analytics] LevelCompleted"));
        Assert.Equal(1, Game.Count("interstitial shown") - Game.Count("[Admob] interstitial shown"));
        level.NextButton();
        Engine.Wait(0.2f);
        Assert.False(Engine.Find<LevelSelection>().mission02L.activeSelf);
    }

    [Fact]
    public void EachVehicleSceneUnlocksTheLevelAfterIt()
    {
        // k = 0..7 gives scenes 4, 7, ..., 25 and keys Level01 up to Level15; 3.1 s covers the
        // panel delay, and no StartGame is needed.
        for (int k = 0; k < 8; k++)
        {
            Game.Play(4 + 3 * k);
            RccGeneral.isMissionComplete = true;
            Engine.Wait(3.1f);
            Assert.Equal(new[] { $"Level{2 * k + 1:00}" }, PlayerPrefs.values.Keys);
        }
    }

    [Fact]
    public void FailureShowsItsPanelThreeSecondsLaterAndUnlocksNothing()
    {
        Game.Play(4);
        var level = Engine.Find<RccGeneral>();
        // Failure is raised without StartGame; its panel follows the same 3-second delay, no key
        // is stored, and the analytics event comes a second after the panel.
        RccGeneral.isMissionFailed = true;
        Engine.Wait(2.9f);
        Assert.False(level.failPanel.activeSelf);
        Engine.Wait(0.2f);
        Assert.True(level.failPanel.activeSelf && Time.timeScale == 0f);
        Assert.Empty(PlayerPrefs.values);
        Assert.Equal(1, Game.Count("[Heyzap] interstitial shown"));
        Engine.Wait(1f);
        Assert.Equal(1, Game.Count("[Analytics] LevelFailed"));
        level.RestartButton();
        Engine.Wait(0.2f);
        // Restart clears the static failed flag and restores time scale 1.
        Assert.True(!RccGeneral.isMissionFailed && Time.timeScale == 1f && !Engine.Find<RccGeneral>().failPanel.activeSelf);
        Engine.Find<RccGeneral>().RateUsButton();
        Assert.Equal(1, Game.Count("[Analytics] Rating Us"));
        Assert.Equal(1, Game.Count("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.game"));
        Engine.Find<RccGeneral>().MainMenuButton();
        Engine.Wait(5.3f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
