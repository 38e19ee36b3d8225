namespace BGC.Audio;

/// <summary>
/// Plotting of audio signals: waveforms and spectra as lists of points.
/// </summary>
public static class Visualization
{
    /// <summary>
    /// One point of a plotted curve.
    /// </summary>
    public struct PlotPoint
    {
    }
}
