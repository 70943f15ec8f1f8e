/*
 * Tests that drive the loading screen, the main menu and level selection on the shared static
 * engine. Each test begins with Game.Open, which resets the engine, PlayerPrefs, the ads and the
 * log, and loads a scene. Each test then steps time with Frame, Wait or Press. The checks cover
 * the loaded level, lines in Engine.Log, PlayerPrefs values and which objects are active.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void LoadingScreenLoadsTheLevelAfterFiveSeconds()
    {
        LoadingScreen.leveltoload = 2;
        Game.Open(0);
        // 4.8 s is 48 frames, which is still short of five seconds. Four more frames (0.4 s) pass
        // that mark, and a requested level is loaded at the end of a frame.
        Engine.Wait(4.8f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Advertisement.IsReady() && Heyzap.HZInterstitialAd.isAvailable() && AppLovin.HasPreloadedInterstitial());
        Assert.Equal(1, Game.Count("[Admob] interstitial shown"));
        Engine.Wait(0.4f);
        Assert.Equal("_LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void ClosingTheLoadingScreensInterstitialLoadsTheLevelAtOnce()
    {
        LoadingScreen.leveltoload = 2;
        Game.Open(0);
        // The first frame runs the scene's Start. closeInterstitial does nothing unless an Admob
        // interstitial is showing.
        Engine.Frame(0.1f);
        admob.Admob.Instance().closeInterstitial();
        Engine.Frame(0.1f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MainMenuTogglesSoundStoresConsentAndOpensItsLinks()
    {
        Game.Open(1);
        var menu = Engine.Find<MainMenu>();
        Engine.Frame(0.1f);
        Assert.True(menu.PrivacyPolicy.activeSelf);
        menu.SoundButton();
        Engine.Frame(0.1f);
        Assert.True(AudioListener.pause && menu.soundOn.activeSelf && !menu.soundOff.activeSelf);
        menu.SoundButton();
        Engine.Frame(0.1f);
        Assert.True(!AudioListener.pause && !menu.soundOn.activeSelf && menu.soundOff.activeSelf);
        menu.RateUsButton();
        menu.moreGamesButton();
        menu.ReadPolicy();
        Assert.Equal(1, Game.Count("[Analytics] Rating Us"));
        // Each of the three link buttons writes one OpenURL line.
        Assert.Equal(3, Game.Count("Application.OpenURL https://"));
        menu.Agree();
        Assert.Equal(1, PlayerPrefs.GetInt("Agreed"));
        Engine.Frame(0.1f);
        Assert.False(menu.PrivacyPolicy.activeSelf);
        menu.Quit();
        Assert.True(Engine.quitting);
        menu.PlayButton();
        Engine.Frame(0.1f);
        Assert.Equal("_LevelSelection", Application.loadedLevelName);
        Assert.Equal(1, Game.Count("banner defaultBanner removed"));
    }

    [Fact]
    public void TutorialButtonGoesThroughTheLoadingScreen()
    {
        Game.Open(1);
        Engine.Find<MainMenu>().Tutorial();
        Engine.Frame(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Wait(5.1f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void MusicIsKeptThroughTheMenusAndGoneInTheFirstFrameOfALevel()
    {
        Game.Open(1);
        var music = Engine.Find<Music>();
        Engine.Find<MainMenu>().PlayButton();
        Engine.Wait(0.2f);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Find<LevelSelection>().mission01Button();
        Engine.Wait(0.2f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Wait(4.8f);
        for (int frame = 0; frame < 3 && Application.loadedLevel == 0; frame++)
            Engine.Frame(0.1f);
        Assert.Equal(4, Application.loadedLevel);
        // Music outlives the load into level 4. A Destroy call in that level's first frame is
        // carried out at that frame's end, which makes the object false.
        Assert.True(music);
        Engine.Frame(0.1f);
        Assert.False(music);
    }

    [Fact]
    public void LevelSelectionShowsTheUnlockedMissionsResetsThemAndGoesBack()
    {
        Game.Open(2);
        var selection = Engine.Find<LevelSelection>();
        PlayerPrefs.SetInt("Level01", 1);
        PlayerPrefs.SetInt("Level14", 1);
        Engine.Frame(0.1f);
        Assert.False(selection.mission02L.activeSelf);
        Assert.True(selection.mission03L.activeSelf);
        // Level01 and Level14 set to 1 hide mission02L and mission15L, while mission03L stays
        // active because no Level02 key is set.
        Assert.False(selection.mission15L.activeSelf);
        // Press runs two frames, with R down in the first.
        Engine.Press("R");
        Assert.True(selection.mission02L.activeSelf && selection.mission15L.activeSelf);
        // The values indexer throws on a missing key, so this also checks that each of Level01 to
        // Level15 was written.
        for (int level = 1; level <= 15; level++)
            Assert.Equal(0, PlayerPrefs.values[$"Level{level:00}"]);
        selection.Back();
        Engine.Wait(5.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EachMissionButtonLoadsItsSceneThroughTheLoadingScreen()
    {
        // RccScene0k sits at 4 + 3(k - 1) and Scene0k at 5 + 3(k - 1), so odd missions go to
        // vehicle scenes and even missions to sniper scenes. For example, mission 15 is RccScene08
        // at 4 + 21 = 25.
        int[] buildIndex = { 4, 5, 7, 8, 10, 11, 13, 14, 16, 17, 19, 20, 22, 23, 25 };
        for (int mission = 1; mission <= 15; mission++)
        {
            Game.Open(2);
            typeof(LevelSelection).GetMethod($"mission{mission:00}Button").Invoke(Engine.Find<LevelSelection>(), null);
            Engine.Frame(0.1f);
            Assert.Equal(0, Application.loadedLevel);
            Engine.Wait(5.2f);
            Assert.Equal(buildIndex[mission - 1], Application.loadedLevel);
            // Game.Open clears the log at each mission, so this counts the banner lines of one
            // mission only.
            Assert.Equal(1, Game.Count("[Admob] banner defaultBanner shown (Banner, TOP_RIGHT)"));
        }
    }
}
