using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    /// <summary>
    /// Starts the game afresh in the scene, built from the example's scene table.
    /// </summary>
    internal static void Open(int scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    [Fact]
    public void LoadingScreenLoadsTheLevelAfterFiveSeconds()
    {
        LoadingScreen.leveltoload = 2;
        Open(0);
        Engine.Wait(4.8f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Wait(0.4f);
        Assert.Equal("_LevelSelection", Application.loadedLevelName);
    }
}
