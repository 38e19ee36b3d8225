using System;
using System.IO;
using LightJson;
using UnityEngine;

namespace BGC.IO
{
    /// <summary>
    /// Writes the app's JSON data files.
    /// </summary>
    public static class FileWriter
    {
        /// <summary>
        /// Writes the JSON object built by <paramref name="createJson"/> to <paramref name="path"/>,
        /// replacing the file. False, with an error logged, when the file cannot be written.
        /// </summary>
        public static bool WriteJson(string path, Func<JsonObject> createJson)
        {
            try
            {
                File.WriteAllText(path, createJson().ToString(true));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Debug.LogError($"Could not write {path}: {e.Message}");
                return false;
            }
        }
    }
}
