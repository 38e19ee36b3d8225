namespace BGC.Parameters;

/// <summary>
/// A setting that holds one fixed value, entered as "Value".
/// </summary>
public abstract class SimpleValueStore<T> : CommonPropertyGroup
{
    [DisplayInputField("Value")]
    public T Value { get; set; }
}
