namespace BGC.Parameters;

/// <summary>
/// Describes a field chosen from a dropdown of enum values. The initial value is the enum's
/// integer value; the dropdown source names a static method of the group's class that returns the
/// choices as ValueNamePairs, called with the given arguments.
/// </summary>
public class EnumDropdownDisplayAttribute : FieldDisplayAttribute
{
    public readonly int initial;
    public readonly string dropdownSource;
    public readonly object[] dropdownArguments;
    public readonly string tooltip;

    public EnumDropdownDisplayAttribute(
        string label,
        string name = "",
        int defaultValue = 0,
        string dropdownSource = "",
        object[] dropdownArguments = null,
        string tooltip = "")
        : base(label, name)
    {
        initial = defaultValue;
        this.dropdownSource = dropdownSource;
        this.dropdownArguments = dropdownArguments;
        this.tooltip = tooltip;
    }

    public override object DefaultValue => initial;
}
