using System.Collections.Generic;
using System.Linq;

namespace BGC.Study;

/// <summary>
/// A protocol of a protocol file: the sequence of sessions and lockouts a participant goes through.
/// </summary>
public class Protocol
{
    /// <summary>
    /// The protocol's key in the file.
    /// </summary>
    public readonly string name;
    public readonly List<SequenceElement> sequences;

    public Protocol(string name, List<SequenceElement> sequences)
    {
        this.name = name;
        this.sequences = sequences;
    }

    /// <summary>
    /// The sessions in sequence order; a session the sequence repeats comes once per entry.
    /// </summary>
    public IEnumerable<Session> Sessions => sequences.Where(s => s.type == SequenceType.Session).Select(s => s.Session);

    public int SessionCount => sequences.Count(s => s.type == SequenceType.Session);

    /// <summary>
    /// The number of sessions, as the session end screen counts them.
    /// </summary>
    public int Count => SessionCount;
}
