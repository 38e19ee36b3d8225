using System;
using System.Collections.Generic;

namespace BGC.Study;

/// <summary>
/// A lockout of a protocol's sequence: the elements (time waits, passwords) that hold the
/// participant before the next session.
/// </summary>
public class Lockout : List<LockoutElementID>
{
    public readonly int id;

    public Lockout(int id, IEnumerable<LockoutElementID> elements)
        : base(elements)
    {
        this.id = id;
    }

    /// <summary>
    /// Locked while any of its elements holds, else ReadyToExecute.
    /// </summary>
    public ProtocolStatus CheckStatus()
    {
        foreach (LockoutElementID entry in this)
        {
            if (entry.Element != null && entry.Element.CheckLockout(DateTime.Now, ProtocolManager.SequenceTimes))
            {
                return ProtocolStatus.Locked;
            }
        }
        return ProtocolStatus.ReadyToExecute;
    }
}
