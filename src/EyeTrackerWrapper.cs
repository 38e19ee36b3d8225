using UnityEngine;

/// <summary>
/// The headset eye tracker as the XRPsys tasks reach it; no tracker is in the build.
/// </summary>
public class EyeTrackerWrapper : MonoBehaviour
{
    /// <summary>
    /// The latest gaze sample, in degrees of visual angle from the fixation point. With no tracker
    /// it stays on the fixation point.
    /// </summary>
    public Vector2 GazeDegrees;
}
