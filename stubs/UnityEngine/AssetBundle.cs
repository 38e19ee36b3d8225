// Stand-in for UnityEngine.AssetBundle (Unity engine): a bundle file here is a JSON object of asset names;
// an asset whose value is a number is a silent AudioClip of that many seconds, any other value a blank
// placeholder of the type asked for (GameObject, component, ScriptableObject with blank references).
// The name "*" stands for every name the file does not list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
            name ??= "";
            if (!(assets.TryGetValue(name, out JsonElement value) || assets.TryGetValue("*", out value))) return null;
            if (!loaded.TryGetValue(name, out Object asset))
            {
                asset = value.ValueKind == JsonValueKind.Number
                    ? AudioClip.Create(name, System.Math.Max(1, (int)(value.GetDouble() * Frequency)), 1, Frequency, false)
                    : Blank(typeof(T), Path.GetFileNameWithoutExtension(name), 0) as Object;
                loaded[name] = asset;
            }
            return asset as T;
        }

        private static object Blank(Type type, string name, int depth)
        {
            if (type == typeof(GameObject))
            {
                return EngineLoop.CreatePrefab(name);
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                GameObject prefab = EngineLoop.CreatePrefab(name);
                return prefab.GetComponent(type) ?? prefab.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                asset.name = name;
                FillBlanks(asset, depth);
                return asset;
            }
            if (type.IsArray && (typeof(Component).IsAssignableFrom(type.GetElementType()) || type.GetElementType() == typeof(GameObject)))
            {
                Array array = Array.CreateInstance(type.GetElementType(), 1);
                array.SetValue(Blank(type.GetElementType(), name + "0", depth), 0);
                return array;
            }
            return null;
        }

        /// <summary>
        /// Gives the serialized object references of target (and of the serializable classes it
        /// holds) blank objects.
        /// </summary>
        private static void FillBlanks(object target, int depth)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                {
                    continue;
                }
                object value = field.GetValue(target);
                Type type = field.FieldType;
                if (value == null || value is Object unityObject && unityObject == null)
                {
                    field.SetValue(target, Blank(type, field.Name, depth + 1));
                }
                else if (depth < 3 && !type.IsPrimitive && !type.IsEnum && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute)))
                {
                    FillBlanks(value, depth + 1);
                    field.SetValue(target, value);
                }
            }
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Clear();
        }
    }
}
