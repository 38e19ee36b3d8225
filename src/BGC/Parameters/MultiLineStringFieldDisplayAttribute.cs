namespace BGC.Parameters;

/// <summary>
/// Describes a text field edited over several lines, and its initial value.
/// </summary>
public class MultiLineStringFieldDisplayAttribute : StringFieldDisplayAttribute
{
    public MultiLineStringFieldDisplayAttribute(string label, string name, string defaultValue = "")
        : base(label, name, defaultValue)
    {
    }
}
