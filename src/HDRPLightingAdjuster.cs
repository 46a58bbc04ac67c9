/*
 * Component whose Awake runs when the object loads but does nothing.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class HDRPLightingAdjuster : MonoBehaviour
{
    private void Awake()
    {
    }
}
