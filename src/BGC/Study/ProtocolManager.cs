namespace BGC.Study;

/// <summary>
/// The study protocol the logged-in participant follows: its sessions, elements and tracks.
/// </summary>
public static partial class ProtocolManager
{
    /// <summary>
    /// Whether the current protocol runs its sessions as parallel tracks from the track hub;
    /// false while no protocol is loaded.
    /// </summary>
    public static bool IsParallelProtocol { get; private set; }

    /// <summary>
    /// The scene of the track hub that parallel protocols return to.
    /// </summary>
    public static string TrackHubSceneName => "TrackHubScene";
}
