using UnityEngine;

/// <summary>
/// Holds the index of the animation playing; a vehicle level resets it when it starts.
/// </summary>
public class AnimationWorking : MonoBehaviour
{
    public static int Index;
}
