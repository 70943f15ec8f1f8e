using UnityEngine;

/// <summary>
/// Holds whether the zoom button is hidden; a sniper level shows it when the mission starts.
/// </summary>
public class FPSInputControllerMobile : MonoBehaviour
{
    public static bool HideZoomButton;
}
