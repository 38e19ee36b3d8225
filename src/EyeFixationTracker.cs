using UnityEngine;

/// <summary>
/// Tells whether the eyes hold the fixation point, for the XRPsys tasks; no tracker is in the
/// build.
/// </summary>
public class EyeFixationTracker : MonoBehaviour
{
}
