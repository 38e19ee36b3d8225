using System.Collections.Generic;

namespace BGC.Study;

/// <summary>
/// A session of a protocol: the elements it runs in order, by element id.
/// </summary>
public class Session
{
    public readonly int id;
    public List<SessionElementID> sessionElements;

    public Session(int id, List<SessionElementID> sessionElements)
    {
        this.id = id;
        this.sessionElements = sessionElements;
    }
}
