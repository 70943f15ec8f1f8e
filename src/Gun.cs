using UnityEngine;

/// <summary>
/// The sniper rifle; Zooming is true while its scope is in use.
/// </summary>
public class Gun : MonoBehaviour
{
    public bool Zooming;
}
