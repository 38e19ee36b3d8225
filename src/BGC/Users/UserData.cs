using System;
using System.IO;
using BGC.IO;
using LightJson;
using LightJson.Serialization;
using UnityEngine;

namespace BGC.Users;

/// <summary>
/// One JSON object of named values kept in a file: a user's is &lt;data&gt;/Users/&lt;name&gt;.json.
/// Values change in memory; Serialize writes the file and Deserialize reads it back.
/// </summary>
public class UserData
{
    internal const string UsersDirectory = "Users";

    private readonly string filePath;
    private JsonObject data = new JsonObject();

    public string UserName { get; }

    public UserData(string userName)
        : this(userName, PathForUser(userName))
    {
    }

    internal UserData(string userName, string filePath)
    {
        UserName = userName;
        this.filePath = filePath;
    }

    /// <summary>
    /// The file a user's data is kept in.
    /// </summary>
    internal static string PathForUser(string userName)
    {
        return DataManagement.PathForDataFile(UsersDirectory, userName + ".json");
    }

    /// <summary>
    /// Replaces the values with the file's. False, with the values left as they were, when the
    /// file is missing, unreadable, or holds no JSON object.
    /// </summary>
    public bool Deserialize()
    {
        return FileReader.ReadJsonFile(filePath, read => data = read);
    }

    /// <summary>
    /// Writes the values to the file.
    /// </summary>
    public void Serialize()
    {
        File.WriteAllText(filePath, data.ToString(true));
    }

    public bool HasKey(string key)
    {
        return data.ContainsKey(key);
    }

    /// <summary>
    /// The value under key, or defaultValue when there is none.
    /// </summary>
    public JsonValue GetJsonValue(string key, JsonValue defaultValue = default)
    {
        return data.ContainsKey(key) ? data[key] : defaultValue;
    }

    public void SetJsonValue(string key, JsonValue value)
    {
        data[key] = value;
    }

    /// <summary>
    /// The string under key, or defaultValue when there is none or it is not a string.
    /// </summary>
    public string GetString(string key, string defaultValue)
    {
        return GetJsonValue(key).AsString ?? defaultValue;
    }

    public void SetString(string key, string value)
    {
        data[key] = value;
    }

    public void SetBool(string key, bool value)
    {
        data[key] = value;
    }

    public void SetInt(string key, int value)
    {
        data[key] = value;
    }

    public void RemoveKey(string key)
    {
        data.Remove(key);
    }
}
