/// <summary>
/// The app window. Batteries ask for full screen while they run; the request is kept as state.
/// </summary>
public class WindowManager
{
    public static WindowManager Instance { get; } = new WindowManager();

    /// <summary>
    /// Whether the window should be full screen.
    /// </summary>
    public bool DesiredFullscreen { get; set; }
}
