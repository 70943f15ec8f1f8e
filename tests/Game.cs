using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game as the example start does, from the example's scene table.
/// </summary>
static class Game
{
    /// <summary>
    /// Starts the game afresh in the scene.
    /// </summary>
    public static void Open(int scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    /// <summary>
    /// Starts the game at the loading screen, which starts the ad networks and loads the scene.
    /// </summary>
    public static void Play(int scene)
    {
        LoadingScreen.leveltoload = scene;
        Open(0);
        Engine.Wait(5.2f);
    }

    public static int Count(string text) => Engine.Log.Count(line => line.Contains(text));
}
