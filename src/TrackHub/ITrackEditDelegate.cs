using UnityEngine;

namespace TrackHub;

/// <summary>
/// Told when the user asks to edit a track from its card.
/// </summary>
public interface ITrackEditDelegate
{
    /// <summary>
    /// Opens the edit actions for the track over its card.
    /// </summary>
    void ShowTrackEdit(string trackKey, GameObject card);
}
