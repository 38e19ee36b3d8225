namespace BGC.Parameters;

/// <summary>
/// Describes an integer field: its initial value, its allowed range and a unit text shown after it.
/// </summary>
public class IntFieldDisplayAttribute : FieldDisplayAttribute
{
    public readonly int initial;
    public readonly int minimum;
    public readonly int maximum;
    public readonly string postfix;

    public IntFieldDisplayAttribute(
        string label,
        string name,
        int defaultValue,
        int minValue = int.MinValue,
        int maxValue = int.MaxValue,
        string suffixText = "")
        : base(label, name)
    {
        initial = defaultValue;
        minimum = minValue;
        maximum = maxValue;
        postfix = suffixText;
    }

    public override object DefaultValue => initial;
}
