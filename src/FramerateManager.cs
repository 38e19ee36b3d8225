using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Frame-rate and VSync requests from the battery, its stages and screen animations. Each level
/// holds at most one frame-rate request; the highest level that holds one sets
/// Application.targetFrameRate (-1, the platform default, when none does). VSync is wanted while
/// any level asks for it.
/// </summary>
public class FramerateManager
{
    public enum RequestHierarchy { Animation, Battery, Stage }

    public static FramerateManager instance { get; } = new FramerateManager();

    private readonly SortedDictionary<RequestHierarchy, int> frameRateRequests = new SortedDictionary<RequestHierarchy, int>();
    private readonly HashSet<RequestHierarchy> vSyncRequests = new HashSet<RequestHierarchy>();

    public bool VSyncRequested => vSyncRequests.Count > 0;

    public void RequestFrameRate(RequestHierarchy level, int frameRate)
    {
        frameRateRequests[level] = frameRate;
        ApplyFrameRate();
    }

    public void ReleaseFrameRate(RequestHierarchy level)
    {
        frameRateRequests.Remove(level);
        ApplyFrameRate();
    }

    public void RequestVSync(RequestHierarchy level) => vSyncRequests.Add(level);

    public void ReleaseVSync(RequestHierarchy level) => vSyncRequests.Remove(level);

    private void ApplyFrameRate()
    {
        int frameRate = -1;
        foreach (int requested in frameRateRequests.Values)
        {
            frameRate = requested;
        }
        Application.targetFrameRate = frameRate;
    }
}
