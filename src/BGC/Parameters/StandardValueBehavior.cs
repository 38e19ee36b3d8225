namespace BGC.Parameters;

/// <summary>
/// How a setting's standard (non-target) value follows from its value: here it is the entered
/// standard, whatever the value.
/// </summary>
public class StandardValueBehavior
{
    private readonly double standardValue;

    public StandardValueBehavior(double standardValue)
    {
        this.standardValue = standardValue;
    }

    public double GetStandard(double value) => standardValue;
}
