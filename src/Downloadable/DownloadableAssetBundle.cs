using System;
using System.IO;
using System.Reflection;
using BGC.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Downloadable
{
    /// <summary>
    /// An asset bundle a stage names (its art: environments, player models, sounds), kept under
    /// Cache/&lt;BundleName&gt; in the data folder. The bundles' art is not part of this build: every
    /// bundle is a blank placeholder, so loading one always succeeds and each asset loaded from it
    /// is a blank asset of the asked type whose references are blank prefabs (one in each array),
    /// as a bundle's own prefabs would be.
    /// </summary>
    public class DownloadableAssetBundle
    {
        public string BundleName { get; set; }
        public string DisplayName { get; set; }

        /// <summary>
        /// The bundle's address on the study server (empty: the placeholders are never fetched).
        /// </summary>
        public string DownloadURL { get; set; } = "";

        public string DownloadPath => Path.Combine(DataManagement.RootDirectory, "Cache", BundleName ?? "");

        public bool IsLoaded { get; private set; }

        public bool LoadBundle()
        {
            IsLoaded = true;
            return true;
        }

        public T LoadAsset<T>(string assetName) where T : Object
        {
            return IsLoaded ? (T)Blank(typeof(T), Path.GetFileNameWithoutExtension(assetName), 0) : null;
        }

        /// <summary>
        /// Unloads the bundle; assets already loaded stay usable (the flag would unload them too).
        /// </summary>
        public void ReleaseBundle(bool unloadAllLoadedObjects)
        {
            IsLoaded = false;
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
        /// Gives the serialized object references of <paramref name="target"/> (and of the structs
        /// and serializable classes it holds) blank objects.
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
    }
}
