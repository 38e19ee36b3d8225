namespace BGC.Parameters;

/// <summary>
/// Describes a text field and its initial value.
/// </summary>
public class StringFieldDisplayAttribute : FieldDisplayAttribute
{
    public readonly string initial;

    public StringFieldDisplayAttribute(string label, string name, string defaultValue = "")
        : base(label, name)
    {
        initial = defaultValue;
    }

    public override object DefaultValue => initial;
}
