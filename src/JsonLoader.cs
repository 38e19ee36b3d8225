using UnityEngine;

/// <summary>
/// Reads JSON text into a serializable class with public fields, as Unity's JsonUtility does.
/// </summary>
public static class JsonLoader
{
    public static T LoadJson<T>(string json)
    {
        return JsonUtility.FromJson<T>(json);
    }
}
