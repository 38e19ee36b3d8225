namespace BGC.Mathematics;

/// <summary>
/// Small numeric helpers.
/// </summary>
public static class GeneralMath
{
    /// <summary>
    /// The value moved into [min, max].
    /// </summary>
    public static int Clamp(int value, int min, int max)
    {
        return value < min ? min : value > max ? max : value;
    }
}
