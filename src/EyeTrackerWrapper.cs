using UnityEngine;

/// <summary>
/// The headset eye tracker as the XRPsys tasks reach it; no tracker is in the build.
/// </summary>
public class EyeTrackerWrapper : MonoBehaviour
{
}
