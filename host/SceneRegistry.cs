using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The scenes Unity would load from scene files. Each line names a scene and the root component
    /// types the app looks up in it; the generic builder adds them and fills their serialized fields
    /// as a scene file would.
    /// </summary>
    public static class SceneRegistry
    {
        /// <summary>The app's first scene: the persistent one holding MenuManager.</summary>
        public const string FirstScene = "Main";

        /// <summary>Scene name → root component type names (one line a scene).</summary>
        public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
        {
            [FirstScene] = new[] { "MenuManager" },
        };

        /// <summary>Folder of the data files that fill ScriptableObject and TextAsset fields.</summary>
        public static string AssetsFolder { get; set; }

        /// <summary>Hands the registry to the engine stand-in.</summary>
        public static void Install()
        {
            SceneManager.SceneBuilder = name => Scenes.ContainsKey(name) ? scene => Build(name) : null;
        }

        /// <summary>The component types of a scene that are not in the build, by name.</summary>
        public static IEnumerable<string> MissingTypes(string sceneName) =>
            Scenes.TryGetValue(sceneName, out string[] types) ? types.Where(t => FindType(t) == null) : new[] { sceneName };

        /// <summary>Creates the scene's root objects with their components.</summary>
        public static void Build(string sceneName)
        {
            foreach (string typeName in Scenes[sceneName])
            {
                Type type = FindType(typeName) ?? throw new InvalidOperationException(
                    $"Scene {sceneName}: type {typeName} is not in the build");
                GameObject root = new GameObject(type.Name);
                Fill(root.AddComponent(type), root.transform, sceneName, 0);
            }
        }

        public static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name) ?? assembly.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>Fills the serialized fields of target with new objects, children of parent.</summary>
        static void Fill(object target, Transform parent, string sceneName, int depth)
        {
            if (target == null || depth > 6)
            {
                return;
            }
            for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field) || !IsEmpty(field.GetValue(target)))
                    {
                        continue;
                    }
                    object value = Create(field.FieldType, field.Name, parent, sceneName, depth);
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
            }
        }

        static bool IsSerialized(FieldInfo field) =>
            !field.IsStatic && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)) &&
            (field.IsPublic || field.IsDefined(typeof(SerializeField)));

        static bool IsEmpty(object value) => value == null || (value is UnityEngine.Object o && o == null);

        static object Create(Type type, string name, Transform parent, string sceneName, int depth)
        {
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(name);
                go.transform.SetParent(parent, false);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                GameObject go = new GameObject(name);
                go.transform.SetParent(parent, false);
                Component component = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                Fill(component, go.transform, sceneName, depth + 1);
                return component;
            }
            if (type == typeof(TextAsset))
            {
                string file = DataFile(sceneName, name, ".json", ".txt", ".csv");
                return file == null ? null : new TextAsset(File.ReadAllText(file));
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                string file = DataFile(sceneName, name, ".json") ?? DataFile(sceneName, type.Name, ".json");
                if (file != null)
                {
                    Newtonsoft.Json.JsonConvert.PopulateObject(File.ReadAllText(file), asset, AssetSettings);
                }
                return asset;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType && type.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute)) &&
                type.Namespace?.StartsWith("System") != true && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object nested = Activator.CreateInstance(type);
                Fill(nested, parent, sceneName, depth + 1);
                return nested;
            }
            return null;
        }

        static readonly Newtonsoft.Json.JsonSerializerSettings AssetSettings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
        };

        /// <summary>Reads fields as a scene file would: public and [SerializeField] ones.</summary>
        class FieldResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    members.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(IsSerialized));
                }
                return members;
            }

            protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Writable = property.Readable = true;
                return property;
            }
        }

        /// <summary>src/Assets/&lt;scene&gt;/&lt;name&gt;&lt;ext&gt;, else src/Assets/&lt;name&gt;&lt;ext&gt;.</summary>
        static string DataFile(string sceneName, string name, params string[] extensions)
        {
            if (AssetsFolder == null)
            {
                return null;
            }
            foreach (string folder in new[] { Path.Combine(AssetsFolder, sceneName), AssetsFolder })
            {
                foreach (string ext in extensions)
                {
                    string path = Path.Combine(folder, name + ext);
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            return null;
        }
    }
}
