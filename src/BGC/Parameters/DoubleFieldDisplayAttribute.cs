namespace BGC.Parameters;

/// <summary>
/// Describes a floating-point field: its initial value, its allowed range and a unit text shown
/// after it.
/// </summary>
public class DoubleFieldDisplayAttribute : FieldDisplayAttribute
{
    public readonly double initial;
    public readonly double minimum;
    public readonly double maximum;
    public readonly string postfix;

    public DoubleFieldDisplayAttribute(
        string label,
        string name,
        double defaultValue,
        double minValue = double.MinValue,
        double maxValue = double.MaxValue,
        string suffixText = "")
        : base(label, name)
    {
        initial = defaultValue;
        minimum = minValue;
        maximum = maxValue;
        postfix = suffixText;
    }

    /// <summary>
    /// The form callers use with the named arguments min, max and units.
    /// </summary>
    public DoubleFieldDisplayAttribute(string label, string name, double defaultValue, string units, double min, double max)
        : this(label, name, defaultValue, min, max, units)
    {
    }

    public override object DefaultValue => initial;
}
