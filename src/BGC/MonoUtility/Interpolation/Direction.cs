namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// Whether a slide brings a panel in to its place (Forward) or takes it away from there (Backward).
/// </summary>
public enum Direction
{
    Forward,
    Backward
}
