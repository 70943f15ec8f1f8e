/*
 * Serializable pair of a GameObject and its enabled flag.
 */
using UnityEngine;

namespace TouchControlsKit
{
    [System.Serializable]
    public class Receiver
    {
        public GameObject receiver;
        public bool enabled = true;
    }
}
