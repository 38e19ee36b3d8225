using System;

namespace BGC.Study;

/// <summary>
/// When a sequence entry of the protocol ran; time lockouts count from the end of the last session.
/// </summary>
public readonly struct SequenceTime
{
    public readonly SequenceType type;
    public readonly int id;
    public readonly DateTime start;
    public readonly DateTime end;

    public SequenceTime(SequenceType type, int id, DateTime start, DateTime end)
    {
        this.type = type;
        this.id = id;
        this.start = start;
        this.end = end;
    }
}
