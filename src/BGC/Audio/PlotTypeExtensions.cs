using System.Text.RegularExpressions;

namespace BGC.Audio;

/// <summary>
/// Names of the plot types for menus.
/// </summary>
public static class PlotTypeExtensions
{
    /// <summary>
    /// The name in words ("Pulsed Frequency Spectrum").
    /// </summary>
    public static string ToDisplayName(this PlotType plotType)
    {
        return Regex.Replace(plotType.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
    }
}
