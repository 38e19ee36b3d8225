using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.IO;
using LightJson;

namespace BGC.Users;

/// <summary>
/// The logged-in user and the data kept for all users. A user's data lives in
/// &lt;data&gt;/Users/&lt;name&gt;.json: LogIn reads it, ProfileData reads and changes it in memory, and
/// Save writes it back. The data for all users is &lt;data&gt;/GlobalData.json, read as GlobalData.
/// </summary>
public static class PlayerData
{
    private const string GlobalDataFileName = "GlobalData.json";

    private static UserData currentUser;

    /// <summary>
    /// The logged-in user's name; null when no one is logged in.
    /// </summary>
    public static string UserName => currentUser?.UserName;

    public static bool UserExists(string userName)
    {
        return IsValidUserName(userName) && File.Exists(UserData.PathForUser(userName));
    }

    /// <summary>
    /// Creates the user with no data. False when the user exists or the name cannot be a file
    /// name (blank, or holding a path separator).
    /// </summary>
    public static bool AddUser(string userName)
    {
        return CreateUser(userName, null);
    }

    /// <summary>
    /// Creates the user as <see cref="AddUser(string)"/> does, keeping the name their logs are
    /// filed under as "LoggingName".
    /// </summary>
    public static bool AddUser(string userName, string loggingName)
    {
        return CreateUser(userName, added => added.SetString("LoggingName", loggingName));
    }

    /// <summary>
    /// Writes the new user's file once, with what fill sets; false when the user exists or the name
    /// cannot be a file name.
    /// </summary>
    private static bool CreateUser(string userName, Action<UserData> fill)
    {
        if (!IsValidUserName(userName) || UserExists(userName))
        {
            return false;
        }
        UserData added = new UserData(userName);
        fill?.Invoke(added);
        added.Serialize();
        return true;
    }

    /// <summary>
    /// The names of all users, in name order.
    /// </summary>
    public static List<string> GetUserNames()
    {
        return Directory.GetFiles(DataManagement.PathForDataDirectory(UserData.UsersDirectory), "*.json").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal).ToList();
    }

    /// <summary>
    /// The saved data of all users whose file can be read.
    /// </summary>
    public static IEnumerable<UserData> GetAllUserData()
    {
        foreach (string userName in GetUserNames())
        {
            UserData userData = new UserData(userName);
            if (userData.Deserialize())
            {
                yield return userData;
            }
        }
    }

    /// <summary>
    /// Deletes the user's file; logs them out first when they are logged in.
    /// </summary>
    public static void DeleteUserData(string userName)
    {
        if (!IsValidUserName(userName))
        {
            return;
        }
        if (userName == UserName)
        {
            LogOut();
        }
        File.Delete(UserData.PathForUser(userName));
    }

    /// <summary>
    /// Makes the user the logged-in one, with the data last saved for them; changes not saved for
    /// the user logged in before are dropped. False, with no change, when the user does not exist
    /// or their file cannot be read. <paramref name="onLoggedIn"/> runs after a successful login.
    /// </summary>
    public static bool LogIn(string userName, Action onLoggedIn = null)
    {
        if (!UserExists(userName))
        {
            return false;
        }
        UserData loaded = new UserData(userName);
        if (!loaded.Deserialize())
        {
            return false;
        }
        currentUser = loaded;
        onLoggedIn?.Invoke();
        return true;
    }

    /// <summary>
    /// No one is logged in afterwards; unsaved changes are dropped.
    /// </summary>
    public static void LogOut()
    {
        currentUser = null;
    }

    /// <summary>
    /// Writes the logged-in user's data to their file; does nothing when no one is logged in.
    /// </summary>
    public static void Save()
    {
        currentUser?.Serialize();
    }

    /// <summary>
    /// The logged-in user's value under key; defaultValue when it is not set or no one is logged in.
    /// </summary>
    public static bool GetBool(string key, bool defaultValue)
    {
        return currentUser?.GetJsonValue(key, defaultValue).AsBoolean ?? defaultValue;
    }

    /// <summary>
    /// The logged-in user's value under key; defaultValue when it is not set or no one is logged in.
    /// </summary>
    public static int GetInt(string key, int defaultValue)
    {
        return currentUser?.GetJsonValue(key, defaultValue).AsInteger ?? defaultValue;
    }

    /// <summary>
    /// The logged-in user's value under key; defaultValue when it is not set or no one is logged in.
    /// </summary>
    public static JsonValue GetJsonValue(string key, JsonValue defaultValue = default)
    {
        return currentUser?.GetJsonValue(key, defaultValue) ?? defaultValue;
    }

    /// <summary>
    /// The logged-in user's list under key; null when it is not a list, not set, or no one is
    /// logged in.
    /// </summary>
    public static JsonArray GetJsonArray(string key)
    {
        JsonValue value = GetJsonValue(key);
        return value.IsJsonArray ? value.AsJsonArray : null;
    }

    /// <summary>
    /// Sets the logged-in user's value in memory; Save writes it. Throws InvalidOperationException
    /// when no one is logged in.
    /// </summary>
    public static void SetJsonValue(string key, JsonValue value)
    {
        RequireUser().SetJsonValue(key, value);
    }

    /// <summary>
    /// Removes the logged-in user's value in memory; Save writes it. Throws
    /// InvalidOperationException when no one is logged in.
    /// </summary>
    public static void RemoveKey(string key)
    {
        RequireUser().RemoveKey(key);
    }

    private static bool IsValidUserName(string userName)
    {
        return !string.IsNullOrWhiteSpace(userName) && userName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }

    private static UserData RequireUser()
    {
        return currentUser ?? throw new InvalidOperationException("No user is logged in, so there is no profile data.");
    }

    /// <summary>
    /// The data kept for all users, read from its file each time; a missing file holds nothing.
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// Whether the device is locked to a study ("study mode"): tasks then offer no quit.
        /// </summary>
        public static bool IsLocked => Read().GetJsonValue("IsLocked", false).AsBoolean;

        private static UserData Read()
        {
            UserData global = new UserData("GlobalData", DataManagement.PathForDataFile("", GlobalDataFileName));
            global.Deserialize();
            return global;
        }
    }

    /// <summary>
    /// The logged-in user's values, such as saved algorithm states. Each member throws
    /// InvalidOperationException when no one is logged in.
    /// </summary>
    public static class ProfileData
    {
        public static bool HasKey(string key)
        {
            return RequireUser().HasKey(key);
        }

        /// <summary>
        /// The value under key, or defaultValue when the user has none.
        /// </summary>
        public static JsonValue GetJsonValue(string key, JsonValue defaultValue = default)
        {
            return RequireUser().GetJsonValue(key, defaultValue);
        }

        /// <summary>
        /// Sets the value in memory; PlayerData.Save writes it.
        /// </summary>
        public static void SetJsonValue(string key, JsonValue value)
        {
            RequireUser().SetJsonValue(key, value);
        }
    }
}
