using Serialization;
using Study;

/// <summary>
/// Start-up state of the app's core services. The screen hub waits for it before it shows a
/// window, so its first read, before the first window, sets up the services once: the enum
/// serialization of protocol files and the study's protocol handling.
/// </summary>
public static class SystemInitializer
{
    static SystemInitializer()
    {
        SerializationManager.Initialize();
        CustomProtocolManager.InitializeProtocolManager();
    }

    /// <summary>
    /// True once the app has initialized; true by default.
    /// </summary>
    public static bool InitializationComplete { get; set; } = true;
}
