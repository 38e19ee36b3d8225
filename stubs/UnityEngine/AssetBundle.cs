// Stand-in for UnityEngine.AssetBundle (Unity engine): a bundle file here is a JSON object of asset names;
// an asset whose value is a number is a silent AudioClip of that many seconds.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>A loaded bundle of named assets.</summary>
    public class AssetBundle : Object
    {
        private const int Frequency = 8000;
        private readonly Dictionary<string, JsonElement> assets = new Dictionary<string, JsonElement>();
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The bundle at path; null (with an error logged) when it is missing or unreadable.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            try
            {
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
                foreach (JsonProperty p in doc.RootElement.EnumerateObject()) bundle.assets[p.Name] = p.Value.Clone();
            }
            catch (JsonException e)
            {
                Debug.LogError("Unable to read asset bundle " + path + ": " + e.Message);
                return null;
            }
            return bundle;
        }

        /// <summary>The named asset as T; null when the bundle has none of that name and type.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (name == null || !assets.TryGetValue(name, out JsonElement value)) return null;
            if (!loaded.TryGetValue(name, out Object asset))
            {
                asset = value.ValueKind == JsonValueKind.Number
                    ? AudioClip.Create(name, System.Math.Max(1, (int)(value.GetDouble() * Frequency)), 1, Frequency, false)
                    : null;
                loaded[name] = asset;
            }
            return asset as T;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Clear();
        }
    }
}
