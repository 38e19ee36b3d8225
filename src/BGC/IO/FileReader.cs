using System;
using System.IO;
using LightJson;
using LightJson.Serialization;
using UnityEngine;

namespace BGC.IO
{
    /// <summary>
    /// Reads the app's JSON data files and hands the content to a callback.
    /// </summary>
    public static class FileReader
    {
        /// <summary>
        /// Parses the file at <paramref name="path"/> and passes its JSON object to
        /// <paramref name="successCallback"/>. A file that cannot be read or holds no JSON object
        /// calls <paramref name="failCallback"/>, a missing file <paramref name="fileNotFoundCallback"/>.
        /// True when the success callback ran.
        /// </summary>
        public static bool ReadJsonFile(
            string path,
            Action<JsonObject> successCallback,
            Action failCallback = null,
            Action fileNotFoundCallback = null)
        {
            if (!File.Exists(path))
            {
                fileNotFoundCallback?.Invoke();
                return false;
            }

            JsonValue value;
            try
            {
                value = JsonValue.Parse(File.ReadAllText(path));
            }
            catch (Exception e) when (e is IOException || e is JsonParseException || e is UnauthorizedAccessException)
            {
                Debug.LogError($"Could not read {path}: {e.Message}");
                failCallback?.Invoke();
                return false;
            }

            if (!value.IsJsonObject)
            {
                Debug.LogError($"{path} holds no JSON object.");
                failCallback?.Invoke();
                return false;
            }

            successCallback(value.AsJsonObject);
            return true;
        }
    }
}
