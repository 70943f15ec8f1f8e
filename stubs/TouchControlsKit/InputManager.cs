// Stand-in for the touch controls package's InputManager: its touch buttons hand on to the engine
// stand-in's Input, where the host presses and releases them.
using UnityEngine;

namespace TouchControlsKit
{
    public static class InputManager
    {
        public static bool GetButtonDown(string buttonName) => Input.GetButtonDown(buttonName);

        public static bool GetButton(string buttonName) => Input.GetButton(buttonName);

        public static bool GetButtonUp(string buttonName) => Input.GetButtonUp(buttonName);
    }
}
