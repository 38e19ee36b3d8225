namespace BGC.Study;

/// <summary>
/// A session's reference to one of the loaded session elements.
/// </summary>
public readonly struct SessionElementID
{
    public readonly int id;

    public SessionElementID(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// The element with this id; null when none is loaded.
    /// </summary>
    public SessionElement Element => ProtocolManager.GetSessionElement(id);
}
