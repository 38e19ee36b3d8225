using BGC.Users;

namespace BGC.Settings;

/// <summary>
/// The settings menu's values: named switches kept with the logged-in user's data, off until set.
/// </summary>
public abstract class BaseSettingsMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The named setting of the logged-in user; false when it is not set or no one is logged in.
    /// </summary>
    public static bool GetSettingBool(string settingName)
    {
        return PlayerData.GetBool(settingName, false);
    }

    /// <summary>
    /// The named setting of the logged-in user; 0 when it is not set or no one is logged in.
    /// </summary>
    public static int GetSettingInt(string settingName)
    {
        return PlayerData.GetInt(settingName, 0);
    }

    /// <summary>
    /// The named setting of the logged-in user; 0 when it is not set or no one is logged in.
    /// </summary>
    public static float GetSettingFloat(string settingName)
    {
        return (float)PlayerData.GetJsonValue(settingName, 0).AsNumber;
    }
}
