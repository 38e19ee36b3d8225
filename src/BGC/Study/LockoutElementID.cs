namespace BGC.Study;

/// <summary>
/// A lockout's reference to one of the protocol file's lockout elements.
/// </summary>
public readonly struct LockoutElementID
{
    public readonly int id;

    /// <summary>
    /// The element with this id; null when the file defines none.
    /// </summary>
    public readonly LockoutElement Element;

    public LockoutElementID(int id, LockoutElement element)
    {
        this.id = id;
        Element = element;
    }
}
