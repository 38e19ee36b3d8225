/// <summary>
/// The state a track card shows.
/// </summary>
public enum TrackCardStatus
{
    /// <summary>The track's next session can be started.</summary>
    Available,
    /// <summary>The track waits for its lockout to expire.</summary>
    Locked,
    /// <summary>Every session of the track is done.</summary>
    Completed
}
