namespace BGC.Study;

/// <summary>
/// One entry of a protocol's sequence: a session, or a lockout.
/// </summary>
public class SequenceElement
{
    public readonly SequenceType type;
    public readonly int id;

    /// <summary>
    /// The session of a Session entry, this entry's own copy; null for a lockout.
    /// </summary>
    public readonly Session Session;

    /// <summary>
    /// The lockout of a Lockout entry; null for a session.
    /// </summary>
    public readonly Lockout Lockout;

    public SequenceElement(int id, Session session)
    {
        type = SequenceType.Session;
        this.id = id;
        Session = session;
    }

    public SequenceElement(int id, Lockout lockout)
    {
        type = SequenceType.Lockout;
        this.id = id;
        Lockout = lockout;
    }
}
