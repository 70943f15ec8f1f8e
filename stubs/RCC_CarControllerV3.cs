// Stand-in for the vehicle controller of the outside vehicle physics package: the level scripts only
// switch it on and off, so it holds nothing more.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }
