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

        /// <summary>
        /// Scene name → root component type names, read from host/Scenes.txt, one line a scene:
        /// "Scene: Type [path=Type ...]". An entry "path=Type" gives the concrete type a scene file
        /// puts in a serialized field, by its path from the root component
        /// (ControllerViewElements.TaskElements), where the field is declared with a base type, or the
        /// component a prefab held in a GameObject field carries; an entry
        /// "path=N" fills an array or list field of components with N new ones; "path=Type,Type" gives
        /// a prefab's object all those components; an entry "path/name" puts a child object under the
        /// object at path, and "path/name>Method" a button child whose click calls Method on the
        /// component at path (a scene file's persistent listener).
        /// </summary>
        public static readonly Dictionary<string, string[]> Scenes = File.ReadAllLines(Path.Combine(Program.RepoRoot(), "host", "Scenes.txt"))
            .Where(line => line.Contains(':') && !line.TrimStart().StartsWith("#"))
            .ToDictionary(line => line.Substring(0, line.IndexOf(':')).Trim(),
                line => line.Substring(line.IndexOf(':') + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

        /// <summary>Folder of the data files that fill ScriptableObject and TextAsset fields.</summary>
        public static string AssetsFolder { get; set; }

        /// <summary>Hands the registry to the engine stand-in.</summary>
        public static void Install()
        {
            SceneManager.SceneBuilder = name => Scenes.ContainsKey(name) ? scene => Build(name) : null;
        }

        /// <summary>The component types of a scene that are not in the build, by name.</summary>
        public static IEnumerable<string> MissingTypes(string sceneName) =>
            Scenes.TryGetValue(sceneName, out string[] types) ? types.Where(t => !t.Contains('/')).SelectMany(t => t.Split('=').Last().Split(',')).Where(t => !int.TryParse(t, out _) && FindType(t) == null) : new[] { sceneName };

        record Context(string Scene, Dictionary<string, Type[]> FieldTypes, Dictionary<string, int> Counts);

        /// <summary>Creates the scene's root objects with their components.</summary>
        public static void Build(string sceneName)
        {
            var counts = Scenes[sceneName].Where(e => e.Contains('=') && int.TryParse(e.Split('=')[1], out _))
                .ToDictionary(e => e.Split('=')[0], e => int.Parse(e.Split('=')[1]));
            var fieldTypes = Scenes[sceneName].Where(e => e.Contains('=') && !counts.ContainsKey(e.Split('=')[0]))
                .ToDictionary(e => e.Split('=')[0], e => e.Split('=')[1].Split(',').Select(t => FindType(t) ?? throw new InvalidOperationException(
                    $"Scene {sceneName}: type {t} is not in the build")).ToArray());
            foreach (string typeName in Scenes[sceneName].Where(e => !e.Contains('=') && !e.Contains('/')))
            {
                Type type = FindType(typeName) ?? throw new InvalidOperationException(
                    $"Scene {sceneName}: type {typeName} is not in the build");
                GameObject root = new GameObject(type.Name);
                Component component = root.AddComponent(type);
                var context = new Context(sceneName, fieldTypes, counts);
                Fill(component, root.transform, context, "");
                foreach (string[] entry in Scenes[sceneName].Where(e => e.Contains('/')).Select(e => e.Split('/', '>')))
                {
                    object owner = component;
                    foreach (string field in entry[0].Split('.'))
                    {
                        owner = owner?.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(owner);
                    }
                    if (!(owner is Component target))
                    {
                        continue;
                    }
                    if (entry.Length == 2)
                    {
                        Create(typeof(GameObject), entry[1], target.transform, context, "");
                    }
                    else
                    {
                        var button = (UnityEngine.UI.Button)Create(typeof(UnityEngine.UI.Button), entry[1], target.transform, context, "");
                        button.onClick.AddListener(() => target.GetType().GetMethod(entry[2]).Invoke(target, null));
                    }
                }
            }
        }

        public static Type FindType(string name)
        {
            foreach (Assembly assembly in new[] { typeof(Stimuli.BatteryStageInfo).Assembly, typeof(GameObject).Assembly })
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
        static void Fill(object target, Transform parent, Context context, string path)
        {
            if (target == null || path.Count(c => c == '.') > 6)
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
                    string fieldPath = path.Length == 0 ? field.Name : path + "." + field.Name;
                    Type fieldType = context.FieldTypes.TryGetValue(fieldPath, out Type[] concrete) ? concrete[0] : field.FieldType;
                    string name = field.Name.StartsWith("<") ? field.Name.Substring(1, field.Name.IndexOf('>') - 1) : field.Name;
                    object value = Create(fieldType, name, parent, context, fieldPath);
                    if (value is Component made && field.FieldType == typeof(GameObject))
                    {
                        // A GameObject field given a component type (a prefab) holds that component's object.
                        value = made.gameObject;
                    }
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
            }
            // A scene joins the toggles a component holds to the toggle group it holds (the survey's).
            var values = target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Select(f => f.GetValue(target)).ToList();
            UnityEngine.UI.ToggleGroup group = values.OfType<UnityEngine.UI.ToggleGroup>().FirstOrDefault();
            foreach (UnityEngine.UI.Toggle toggle in values.OfType<IEnumerable<UnityEngine.UI.Toggle>>().SelectMany(t => t).Concat(values.OfType<UnityEngine.UI.Toggle>()))
            {
                if (group != null && toggle != null && toggle.group == null)
                {
                    toggle.group = group;
                }
            }
        }

        static bool IsSerialized(FieldInfo field) =>
            !field.IsStatic && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)) &&
            (field.IsPublic || field.IsDefined(typeof(SerializeField)));

        static bool IsEmpty(object value) => value == null || (value is UnityEngine.Object o && o == null);

        static object Create(Type type, string name, Transform parent, Context context, string path)
        {
            string sceneName = context.Scene;
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(name);
                go.transform.SetParent(parent, false);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type) && type.IsAbstract)
            {
                // A scene file holds a concrete component where the field names an abstract one.
                type = type.Assembly.GetTypes().Where(t => type.IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.FullName).FirstOrDefault() ?? type;
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                GameObject go = new GameObject(name);
                go.transform.SetParent(parent, false);
                Component component = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                if (component is UnityEngine.UI.Button button)
                {
                    // A scene's button carries its background image and its caption as a child text.
                    button.targetGraphic = go.GetComponent<UnityEngine.UI.Image>() ?? go.AddComponent<UnityEngine.UI.Image>();
                    new GameObject("Text", typeof(UnityEngine.UI.Text)).transform.SetParent(go.transform, false);
                }
                Fill(component, go.transform, context, path);
                foreach (Type more in context.FieldTypes.TryGetValue(path, out Type[] types) ? types.Skip(1) : Type.EmptyTypes)
                {
                    // A prefab carrying more components ("path=Type,Type").
                    Fill(go.AddComponent(more), go.transform, context, path);
                }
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
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && typeof(IList).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                // A list of assets is read from a JSON array, one element an asset.
                string file = typeof(ScriptableObject).IsAssignableFrom(element) ? DataFile(sceneName, name, ".json") : null;
                var items = file == null ? new List<object>() : Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(file))
                    .Select(item => item.ToObject(element, Newtonsoft.Json.JsonSerializer.Create(AssetSettings))).ToList();
                if (context.Counts.TryGetValue(path, out int count))
                {
                    items = Enumerable.Range(0, count).Select(i => Create(element, name + i, parent, context, path + i)).ToList();
                }
                IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
                }
                return list;
            }
            if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute)) &&
                type.Namespace?.StartsWith("System") != true && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object nested = Activator.CreateInstance(type);
                Fill(nested, parent, context, path);
                return nested;
            }
            return null;
        }

        static readonly Newtonsoft.Json.JsonSerializerSettings AssetSettings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new AssetConverter() },
        };

        /// <summary>
        /// Asset references in data files: a ScriptableObject is created and filled from its object,
        /// a TextAsset holds its string (or the file it names under the assets folder), a Sprite or
        /// Texture2D is a blank placeholder named by its string.
        /// </summary>
        class AssetConverter : Newtonsoft.Json.JsonConverter
        {
            public override bool CanConvert(Type type) =>
                typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset) || type == typeof(Sprite) || type == typeof(Texture2D);

            public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type type, object existing, Newtonsoft.Json.JsonSerializer serializer)
            {
                if (reader.TokenType == Newtonsoft.Json.JsonToken.Null)
                {
                    return null;
                }
                if (typeof(ScriptableObject).IsAssignableFrom(type))
                {
                    ScriptableObject asset = ScriptableObject.CreateInstance(type);
                    serializer.Populate(reader, asset);
                    return asset;
                }
                string text = reader.Value as string ?? Newtonsoft.Json.Linq.JToken.Load(reader).ToString();
                if (type == typeof(TextAsset))
                {
                    string path = AssetsFolder == null ? null : Path.Combine(AssetsFolder, text);
                    return new TextAsset(path != null && File.Exists(path) ? File.ReadAllText(path) : text) { name = Path.GetFileNameWithoutExtension(text) };
                }
                var texture = new Texture2D(2, 2) { name = text };
                return type == typeof(Texture2D) ? texture : Sprite.Create(texture, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer) =>
                throw new NotSupportedException();
        }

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
