using System;
using System.Collections.Generic;
using LightJson;

namespace BGC.Study;

/// <summary>
/// One condition of a lockout: a wait of "Time" minutes after the last session ends, and/or a
/// "Password" to enter; a "BypassPassword" clears it at once. Acknowledging the password or
/// clearing is kept in the participant's progress until the sequence moves on.
/// </summary>
public class LockoutElement
{
    private const string Acknowledged = "Acknowledged";
    private const string Cleared = "Cleared";

    public readonly int id;
    private readonly string password;
    private readonly string bypassPassword;
    private readonly string message;
    private readonly int minutes;
    private readonly DateTime? releaseTime;

    public LockoutElement(JsonObject element)
    {
        id = element["Id"].AsInteger;
        password = element["Password"].AsString;
        bypassPassword = element["BypassPassword"].AsString;
        message = element["Message"].AsString;
        minutes = element["Time"].AsInteger;
    }

    /// <summary>
    /// A wait until a fixed time, for a lockout saved by older versions.
    /// </summary>
    public LockoutElement(int id, DateTime releaseTime)
    {
        this.id = id;
        this.releaseTime = releaseTime;
    }

    public bool IsTimeBased => minutes > 0 || releaseTime.HasValue;

    /// <summary>
    /// Whether this element holds at <paramref name="now"/>: the wait has not passed, or the
    /// password has not been entered; never once cleared.
    /// </summary>
    public bool CheckLockout(DateTime now, IReadOnlyList<SequenceTime> sequenceTimes)
    {
        string state = ProtocolManager.GetLockoutState(id);
        if (state == Cleared)
        {
            return false;
        }
        return GetRelease(sequenceTimes) > now || (!string.IsNullOrEmpty(password) && state != Acknowledged);
    }

    /// <summary>
    /// When the wait ends; null when there is no wait still running.
    /// </summary>
    public DateTime? GetLockoutExpiration()
    {
        DateTime? release = GetRelease(ProtocolManager.SequenceTimes);
        return ProtocolManager.GetLockoutState(id) != Cleared && release > DateTime.Now ? release : null;
    }

    public string GetLockoutMessage()
    {
        return message ?? $"The next session opens at {GetLockoutExpiration():g}.";
    }

    public string GetPassword() => password;

    public string GetBypassPassword() => bypassPassword;

    /// <summary>
    /// The password was entered; a wait still holds.
    /// </summary>
    public void Acknowledge() => ProtocolManager.SetLockoutState(id, Acknowledged);

    /// <summary>
    /// The bypass password was entered; nothing of this element holds any more.
    /// </summary>
    public void ClearLockout() => ProtocolManager.SetLockoutState(id, Cleared);

    private DateTime? GetRelease(IReadOnlyList<SequenceTime> sequenceTimes)
    {
        if (releaseTime.HasValue || minutes <= 0)
        {
            return releaseTime;
        }
        for (int i = sequenceTimes.Count - 1; i >= 0; i--)
        {
            if (sequenceTimes[i].type == SequenceType.Session)
            {
                return sequenceTimes[i].end.AddMinutes(minutes);
            }
        }
        return null;
    }
}
