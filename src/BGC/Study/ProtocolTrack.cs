using System;
using System.Linq;
using LightJson;

namespace BGC.Study;

/// <summary>
/// One protocol of the participant's protocol file and how far they are in it. A parallel protocol
/// has one track per key; a single protocol is one track.
/// </summary>
public class ProtocolTrack
{
    public const string FinishedKey = "Finished";
    public const string LockoutExpirationKey = "LockoutExpiration";
    public const string LockoutBypassKey = "LockoutHasBypassPassword";

    public readonly string key;

    /// <summary>
    /// The track's protocol; null when the file has none under the key.
    /// </summary>
    public Protocol CurrentProtocol { get; }

    /// <summary>
    /// The track's progress, an object of the user's data once loaded for a logged-in user.
    /// </summary>
    internal JsonObject progress = new JsonObject();

    public ProtocolTrack(string key, Protocol protocol)
    {
        this.key = key;
        CurrentProtocol = protocol;
    }

    /// <summary>
    /// The sequence entry the participant is at. Moving on starts the next entry afresh: at its
    /// first element, not in progress, no lockout acknowledged; the session number is saved with it
    /// for the user lists.
    /// </summary>
    public int SequenceIndex
    {
        get => progress["SequenceIndex"].AsInteger;
        internal set
        {
            if (value == SequenceIndex)
            {
                return;
            }
            progress["SequenceIndex"] = value;
            progress["SessionNumber"] = SessionNumber;
            progress["ElementNumber"] = 0;
            progress["InProgress"] = false;
            progress.Remove("LockoutState");
        }
    }

    /// <summary>
    /// The element of the current session to run next.
    /// </summary>
    public int ElementNumber
    {
        get => progress["ElementNumber"].AsInteger;
        internal set => progress["ElementNumber"] = value;
    }

    /// <summary>
    /// The number of sessions before the current sequence entry, so zero-based the current session.
    /// </summary>
    public int SessionNumber => CurrentProtocol?.sequences.Take(SequenceIndex).Count(s => s.type == SequenceType.Session) ?? 0;

    /// <summary>
    /// When the wait of the lockout last found holding the track ends; DateTime.MinValue when none.
    /// </summary>
    public DateTime LockoutExpiration => progress[LockoutExpirationKey].AsDateTime ?? DateTime.MinValue;
}
