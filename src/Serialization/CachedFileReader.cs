using System;
using System.Collections.Generic;
using System.IO;
using LightJson;
using UnityEngine;

namespace Serialization
{
    /// <summary>
    /// Data files read once and handed out again until the file changes (by its last write time),
    /// so every reader of one file meets the same object. A file that cannot be read, or whose JSON
    /// the build function refuses, gives null, with the reason logged.
    /// </summary>
    internal class CachedFileReader<T> where T : class
    {
        private readonly Dictionary<string, (DateTime written, T value)> loaded = new Dictionary<string, (DateTime, T)>();
        private readonly string kind;

        /// <param name="kind">What the files hold, for the error message ("Battery").</param>
        public CachedFileReader(string kind)
        {
            this.kind = kind;
        }

        /// <summary>
        /// The object built from the existing file at path by build, which gets its JSON object.
        /// </summary>
        public T Read(string path, Func<JsonObject, T> build)
        {
            DateTime written = File.GetLastWriteTimeUtc(path);
            if (loaded.TryGetValue(path, out var cached) && cached.written == written)
            {
                return cached.value;
            }
            T value = null;
            try
            {
                JsonValue data = JsonValue.Parse(File.ReadAllText(path));
                if (data.IsJsonObject)
                {
                    value = build(data.AsJsonObject);
                }
            }
            catch (Exception e) when (e is FormatException || e is LightJson.Serialization.JsonParseException || e is IOException)
            {
                Debug.LogError($"{kind} file {path} cannot be read: {e.Message}");
            }
            loaded[path] = (written, value);
            return value;
        }

        /// <summary>
        /// Forgets what was read, so each file is read again.
        /// </summary>
        public void Clear()
        {
            loaded.Clear();
        }
    }
}
