namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// The screen axis a panel slides along.
/// </summary>
public enum Axis
{
    Horizontal,
    Vertical
}
