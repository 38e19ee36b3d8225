using BGC.Settings;
using BGC.Users;

/// <summary>
/// The app's settings menu: the access rights and run counters kept with the logged-in user's
/// data, on top of the named switches.
/// </summary>
public abstract class SettingsMenu : BaseSettingsMenu
{
    /// <summary>
    /// Whether the user may see the admin tools (the "AdminAccess" value of their data).
    /// </summary>
    public static bool HasAdminAccess => PlayerData.GetBool("AdminAccess", false);

    /// <summary>
    /// Whether the user may also change files and batteries (the "TotalAccess" value of their data).
    /// </summary>
    public static bool HasTotalAccess => PlayerData.GetBool("TotalAccess", false);

    /// <summary>
    /// How many batteries the user has started.
    /// </summary>
    public static int BatteryNumber
    {
        get => PlayerData.GetInt("BatteryNumber", 0);
        set => PlayerData.SetJsonValue("BatteryNumber", value);
    }

    /// <summary>
    /// The number of the running stage within the battery, from 0.
    /// </summary>
    public static int RunNumber
    {
        get => PlayerData.GetInt("RunNumber", 0);
        set => PlayerData.SetJsonValue("RunNumber", value);
    }
}
