using LightJson;

namespace BGC.Scripting;

/// <summary>
/// Base of the script contexts: what a stage's log records of the variables it ran with.
/// </summary>
public abstract class RuntimeContext
{
    public abstract JsonObject Serialize();
}
