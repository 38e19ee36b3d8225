namespace BGC.Parameters;

/// <summary>
/// Describes a field holding script source, with the script it starts with.
/// </summary>
public class ScriptFieldDisplayAttribute : FieldDisplayAttribute
{
    public readonly string initial;

    public ScriptFieldDisplayAttribute(string label, string name, string defaultScript)
        : base(label, name)
    {
        initial = defaultScript;
    }

    public override object DefaultValue => initial;
}
