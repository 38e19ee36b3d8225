// Stand-in for UnityEngine.Gradient, GradientColorKey and GradientAlphaKey (Unity engine): colour and alpha keys blended linearly.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A colour at a position 0..1 along a Gradient.</summary>
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    /// <summary>An alpha at a position 0..1 along a Gradient.</summary>
    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    /// <summary>Colour ramp; a new gradient is opaque white throughout.</summary>
    [Serializable]
    public class Gradient
    {
        private GradientColorKey[] _colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        private GradientAlphaKey[] _alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys
        {
            get => (GradientColorKey[])_colorKeys.Clone();
            set => _colorKeys = value.OrderBy(k => k.time).ToArray();
        }

        public GradientAlphaKey[] alphaKeys
        {
            get => (GradientAlphaKey[])_alphaKeys.Clone();
            set => _alphaKeys = value.OrderBy(k => k.time).ToArray();
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        /// <summary>Colour at the position: RGB from the colour keys, alpha from the alpha keys, each blended linearly.</summary>
        public Color Evaluate(float time)
        {
            Color c = Blend(_colorKeys.Select(k => (k.time, k.color)).ToArray(), time, Color.white);
            Color a = Blend(_alphaKeys.Select(k => (k.time, new Color(0f, 0f, 0f, k.alpha))).ToArray(), time, Color.white);
            return new Color(c.r, c.g, c.b, a.a);
        }

        private static Color Blend((float time, Color color)[] keys, float time, Color fallback)
        {
            if (keys.Length == 0) return fallback;
            if (time <= keys[0].time) return keys[0].color;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    return Color.Lerp(keys[i - 1].color, keys[i].color, span > 0f ? (time - keys[i - 1].time) / span : 1f);
                }
            }
            return keys[keys.Length - 1].color;
        }
    }
}
