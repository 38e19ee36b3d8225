// Stand-in for UnityEngine.Resources (Unity engine): loads assets from files under a folder set by the host
// (Resources.RootFolder): TextAssets from text/binary files, ScriptableObjects from JSON, images as blank
// textures/sprites, other asset types as empty named instances when a file of that name exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Assets read from <see cref="RootFolder"/>; paths are relative and without extension.</summary>
    public static class Resources
    {
        static readonly string[] s_TextExt = { ".json", ".txt", ".csv", ".bytes", ".xml", ".html", ".htm", ".yaml", ".md" };
        static readonly string[] s_ImageExt = { ".png", ".jpg", ".jpeg" };
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        /// <summary>Stand-in API: the folder standing for the project's Resources folders (null: nothing is found).</summary>
        public static string RootFolder { get; set; }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (RootFolder == null || string.IsNullOrEmpty(path)) return null;
            string norm = path.Replace('\\', '/');
            if (s_Cache.TryGetValue((norm, systemTypeInstance), out Object cached) && cached) return cached;
            string dir = Path.GetDirectoryName(Path.Combine(RootFolder, norm));
            string stem = Path.GetFileName(norm);
            if (dir == null || !Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == stem).OrderBy(f => f, StringComparer.Ordinal))
            {
                Object o = FromFile(file, systemTypeInstance);
                if (o == null) continue;
                o.name = stem;
                s_Cache[(norm, systemTypeInstance)] = o;
                return o;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            if (RootFolder == null) return new Object[0];
            string dir = Path.Combine(RootFolder, path ?? "");
            // A path that names a file rather than a folder gives an empty array here, whereas
            // Unity returns that asset.
            if (!Directory.Exists(dir)) return new Object[0];
            string rel = (path ?? "").Replace('\\', '/').TrimEnd('/');
            return Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Load(rel.Length == 0 ? n : rel + "/" + n, systemTypeInstance)).Where(o => o != null).ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        /// <summary>Loads at once; the request completes on the next frame.</summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { m_Asset = Load(path, type) };
            EngineLoop.OnNextFrame(() => r.Complete());
            return r;
        }

        /// <summary>
        /// This is empty, so the asset stays cached and a later Load of the same path and type
        /// returns it. Unity unloads the asset's data.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        /// <summary>
        /// The operation completes on the next frame without freeing anything or clearing the
        /// cache. Unity unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            EngineLoop.OnNextFrame(() => op.Complete());
            return op;
        }

        internal static void ClearCache() => s_Cache.Clear();

        static Object FromFile(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool isText = s_TextExt.Contains(ext);
            if (type.IsAssignableFrom(typeof(TextAsset)) && isText) return new TextAsset(File.ReadAllBytes(file));
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract && (ext == ".json" || ext == ".asset"))
            {
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
                return ScriptableObject.Create(type, so => Fill(so, doc.RootElement), "");
            }
            if (s_ImageExt.Contains(ext))
            {
                // Any image file gives a blank 2x2 texture, or a sprite over one, whatever its
                // real size or pixels. Unity imports the actual image.
                if (type.IsAssignableFrom(typeof(Texture2D))) return new Texture2D(2, 2);
                if (type == typeof(Sprite))
                {
                    var tex = new Texture2D(2, 2);
                    return Sprite.Create(tex, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
                }
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Object) && !typeof(Component).IsAssignableFrom(type)
                && !typeof(ScriptableObject).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return (Object)Activator.CreateInstance(type, true);
            }
            return null;
        }

        /// <summary>Sets the object's public and [SerializeField] fields from the JSON object of the same names.</summary>
        static void Fill(object target, JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object) return;
            for (Type t = target.GetType(); t != null && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || !json.TryGetProperty(f.Name, out JsonElement v)) continue;
                    // Fields that reference engine objects stay unset here, whereas Unity's
                    // serialized assets restore such references.
                    if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    try { f.SetValue(target, JsonSerializer.Deserialize(v.GetRawText(), f.FieldType, s_Options)); }
                    catch (Exception e) { Debug.LogWarning("Resources: field " + f.Name + " of " + t.Name + " not read: " + e.Message); }
                }
            }
        }

        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
    }
}
