/// <summary>
/// Start-up state of the app's core services. The screen hub waits for it before it shows a
/// window. Nothing on this platform needs starting first, so it is complete from the start.
/// </summary>
public static class SystemInitializer
{
    /// <summary>
    /// True once the app has initialized; true by default.
    /// </summary>
    public static bool InitializationComplete { get; set; } = true;
}
