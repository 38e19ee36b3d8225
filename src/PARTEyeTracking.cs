/// <summary>
/// Eye tracking of a study session: the study name logs are filed under and whether tracking and
/// its log run. No eye tracker is attached on this platform, so only the state is kept.
/// </summary>
public class PARTEyeTracking
{
    public static PARTEyeTracking instance { get; } = new PARTEyeTracking();

    /// <summary>
    /// The study (battery) the eye-tracking logs belong to; set when a battery starts.
    /// </summary>
    public static string StudyName { get; set; }

    public bool IsTracking { get; private set; }

    public bool IsLogging { get; private set; }

    public void EndEyetrackingLog() => IsLogging = false;

    public void EndEyeTracking() => IsTracking = false;
}
