namespace BGC.Parameters;

/// <summary>
/// A fixed number with its standard: the value target trials use, and the one the other trials
/// use (StandardBehavior gives it from the value).
/// </summary>
public abstract class SimpleDoubleValueStore : SimpleValueStore<double>
{
    [DisplayInputField("StandardValue")]
    public double StandardValue { get; set; }

    protected StandardValueBehavior StandardBehavior => new StandardValueBehavior(StandardValue);
}
