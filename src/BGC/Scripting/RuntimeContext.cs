using LightJson;

namespace BGC.Scripting;

/// <summary>
/// A context of script variables, as task logs record it.
/// </summary>
public abstract class RuntimeContext
{
    /// <summary>
    /// The variables as a JSON object of name to value.
    /// </summary>
    public abstract JsonObject Serialize();
}
