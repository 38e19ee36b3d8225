namespace BGC.Parameters;

/// <summary>
/// Describes a boolean field: its initial value and an optional tooltip.
/// </summary>
public class BoolDisplayAttribute : FieldDisplayAttribute
{
    public readonly bool initial;
    public readonly string tooltip;

    public BoolDisplayAttribute(string label, string name = "", bool defaultValue = false, string tooltip = "")
        : base(label, name)
    {
        initial = defaultValue;
        this.tooltip = tooltip;
    }

    public override object DefaultValue => initial;
}
