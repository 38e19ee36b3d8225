namespace BGC.Study;

/// <summary>
/// Where the active protocol stands. The login menu and the track hub name the same states
/// differently, so those names share a value: ReadyToExecute/Continue, Locked/Lockout,
/// FinishedSequence/Complete and AllElementsFinished/NoSessions.
/// </summary>
public enum ProtocolStatus
{
    /// <summary>
    /// No protocol is loaded, or its file cannot be found or read.
    /// </summary>
    Uninitialized,

    /// <summary>
    /// The protocol file has no protocol under the key asked for.
    /// </summary>
    InvalidProtocol,

    /// <summary>
    /// The current session has an element to run.
    /// </summary>
    ReadyToExecute,
    Continue = ReadyToExecute,

    /// <summary>
    /// A lockout holds before the next session.
    /// </summary>
    Locked,
    Lockout = Locked,

    /// <summary>
    /// The element number lies past the current session's last element.
    /// </summary>
    SessionElementLimitExceeded,

    /// <summary>
    /// The session ran its last element and was closed.
    /// </summary>
    FinishedSequence,
    Complete = FinishedSequence,

    /// <summary>
    /// The protocol has nothing left to run.
    /// </summary>
    AllElementsFinished,
    NoSessions = AllElementsFinished
}
