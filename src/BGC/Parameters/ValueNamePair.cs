namespace BGC.Parameters;

/// <summary>
/// One choice of a dropdown: the value stored and the name shown.
/// </summary>
public class ValueNamePair
{
    public readonly int value;
    public readonly string name;

    public ValueNamePair(int value, string name)
    {
        this.value = value;
        this.name = name;
    }
}
