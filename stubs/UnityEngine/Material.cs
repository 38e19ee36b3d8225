// Stand-in for UnityEngine.Material and Shader (Unity engine): named shader properties kept in dictionaries; nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A shader known by name; Find returns one for any name.</summary>
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>The shader with the name, made on first request (every shader name exists in the stand-in).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!s_Shaders.TryGetValue(name, out Shader s) || s == null) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    /// <summary>A shader and the values of its properties.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

        /// <summary>For the stand-in's asset loader: a material of the "Standard" shader.</summary>
        internal Material() : this(Shader.Find("Standard")) { }

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        /// <summary>A copy of the source material's shader and property values.</summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source._colors) _colors[kv.Key] = kv.Value;
            foreach (var kv in source._floats) _floats[kv.Key] = kv.Value;
            foreach (var kv in source._textures) _textures[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }

        /// <summary>The "_Color" property (white when unset).</summary>
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        /// <summary>The "_MainTex" property.</summary>
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetColor(string property, Color value) => _colors[property] = value;
        public Color GetColor(string property) => _colors.TryGetValue(property, out Color c) ? c : Color.white;
        public void SetInt(string property, int value) => _floats[property] = value;
        public void SetTexture(string property, Texture value) => _textures[property] = value;
        public Texture GetTexture(string property) => _textures.TryGetValue(property, out Texture t) ? t : null;

        /// <summary>Selects the material for immediate (GL) drawing; nothing is drawn, so it only reports success.</summary>
        public bool SetPass(int pass) => pass >= 0;
    }
}
