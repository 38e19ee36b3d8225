using System.Threading.Tasks;
using LightJson;

namespace BGC.Study;

/// <summary>
/// One step of a session (a battery, a message, a script, the session's begin or end). Every
/// element is registered under its id when created, so sessions can refer to it by id.
/// </summary>
public abstract class SessionElement
{
    public readonly int id;

    /// <summary>
    /// The element's "Type" string in the protocol file.
    /// </summary>
    public abstract string ElementType { get; }

    /// <summary>
    /// An element made at run time; it takes the next free id.
    /// </summary>
    protected SessionElement()
    {
        id = ProtocolManager.RegisterSessionElement(this, null);
    }

    /// <summary>
    /// An element of the protocol file, under its "Id".
    /// </summary>
    protected SessionElement(JsonObject element)
    {
        id = ProtocolManager.RegisterSessionElement(this, element["Id"].AsInteger);
    }

    /// <summary>
    /// Adds the element's own values to its JSON object.
    /// </summary>
    protected abstract void _PopulateJSONObject(JsonObject jsonObject);

    /// <summary>
    /// Starts the element; a battery it starts may still be running when the task completes.
    /// </summary>
    public abstract Task ExecuteElement(bool resuming);

    /// <summary>
    /// Called once the element has finished.
    /// </summary>
    public virtual void CleanupElement()
    {
    }
}
