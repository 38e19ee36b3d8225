namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// The side of its place a sliding panel is off screen at: the positive or negative end of the axis.
/// </summary>
public enum Orientation
{
    Positive,
    Negative
}
