// Stand-in for the Unity runtime services that the scripts call: Time, Application, PlayerPrefs (kept
// in memory), AudioListener, Input (keys and virtual buttons that the host presses) and Debug.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        // As in Unity, the level is loaded at the end of the frame.
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void LoadLevel(string name) =>
            Engine.pendingLevel = Engine.Scenes.Where(s => s.Value.name == name).Select(s => (int?)s.Key).FirstOrDefault() ?? -1;

        public static void OpenURL(string url) => Engine.Print("Application.OpenURL " + url);

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.quitting = true;
        }
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public enum KeyCode { R }

    public static class Input
    {
        static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

        /// <summary>
        /// Host side: the button or key is down in the next frame and up in the one after.
        /// </summary>
        public static void Press(string name) => pressed[name] = Engine.frameCount + 1;

        public static bool GetButtonDown(string buttonName) => pressed.TryGetValue(buttonName, out var frame) && frame == Engine.frameCount;

        public static bool GetButton(string buttonName) => GetButtonDown(buttonName);

        public static bool GetButtonUp(string buttonName) => pressed.TryGetValue(buttonName, out var frame) && frame + 1 == Engine.frameCount;

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
