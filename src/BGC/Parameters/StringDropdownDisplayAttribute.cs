namespace BGC.Parameters;

/// <summary>
/// Describes a text field chosen from a dropdown. The selection resolver names a static method of
/// the group's class that lists the choices.
/// </summary>
public class StringDropdownDisplayAttribute : FieldDisplayAttribute
{
    public readonly string initial;
    public readonly bool allowCustomValue;
    public readonly string selectionResolverName;

    public StringDropdownDisplayAttribute(
        string label,
        string name,
        string defaultValue = "",
        bool allowCustomValue = false,
        string selectionResolverName = "")
        : base(label, name)
    {
        initial = defaultValue;
        this.allowCustomValue = allowCustomValue;
        this.selectionResolverName = selectionResolverName;
    }

    public override object DefaultValue => initial;
}
