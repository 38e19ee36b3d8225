/// <summary>
/// App-wide calibration state.
/// </summary>
public static class Calibration
{
    /// <summary>
    /// Set when the calibration procedures or data changed since the last calibration; the screen
    /// hub then advises recalibrating once at start and clears it.
    /// </summary>
    public static bool RecalibrationNeeded { get; set; }
}
