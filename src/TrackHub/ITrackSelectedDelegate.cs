using System.Threading.Tasks;

namespace TrackHub;

/// <summary>
/// Told when the user taps a track card.
/// </summary>
public interface ITrackSelectedDelegate
{
    /// <summary>
    /// Runs the selected track: its next element, or the lockout or resume prompt before it.
    /// </summary>
    Task OnTrackSelected(string trackKey);
}
