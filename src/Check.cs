using UnityEngine;

/// <summary>
/// Holds the ragdoll of the last soldier killed, which alerted soldiers measure their distance to.
/// </summary>
public class Check : MonoBehaviour
{
    public static GameObject corpse;
}
