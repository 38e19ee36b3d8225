using System;

/// <summary>
/// Display-only card state used to render a track card.
/// </summary>
public sealed class TrackCardData
{
    /// <summary>
    /// Key identifying the track.
    /// </summary>
    public string TrackKey;
    /// <summary>
    /// Index of the protocol behind the track.
    /// </summary>
    public int ProtocolIndex;
    /// <summary>
    /// Human-readable track name shown on the card.
    /// </summary>
    public string ProtocolName;
    /// <summary>
    /// Number of sessions completed.
    /// </summary>
    public int SessionsCompleted;
    /// <summary>
    /// Total number of sessions in the protocol.
    /// </summary>
    public int TotalSessions;
    /// <summary>
    /// Current visual state of the card.
    /// </summary>
    public TrackCardStatus Status;
    /// <summary>
    /// Lockout expiration, if the track is currently on cooldown.
    /// </summary>
    public DateTime? LockoutExpiration;
    /// <summary>
    /// Whether the card can be edited.
    /// </summary>
    public bool CanEdit;
}
