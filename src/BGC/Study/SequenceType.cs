namespace BGC.Study;

/// <summary>
/// What a protocol's sequence entry runs: a session of elements, or a lockout before the next one.
/// </summary>
public enum SequenceType
{
    Session,
    Lockout,

    /// <summary>
    /// The spelling the scripted end element uses for <see cref="Session"/>; the same value.
    /// </summary>
    session = Session
}
