/// <summary>
/// Calls into the operating system. The OS volume is kept as a plain value here: full volume
/// unless set.
/// </summary>
public static class NativeMethods
{
    /// <summary>
    /// The OS output volume, 0 to 1.
    /// </summary>
    public static float Volume { get; set; } = 1f;

    /// <summary>
    /// The OS output volume; below 1 the battery warns before it starts.
    /// </summary>
    public static float GetVolume() => Volume;
}
