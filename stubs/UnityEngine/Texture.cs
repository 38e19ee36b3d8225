// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, Sprite and Font (Unity engine): image assets as sizes and pixel arrays; nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4, BGRA32 = 14 }
    public enum RenderTextureFormat { ARGB32 = 0 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    /// <summary>Base of the image assets: size and sampling settings.</summary>
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    /// <summary>A CPU-side image of width x height pixels, row by row from the bottom-left.</summary>
    public class Texture2D : Texture
    {
        private Color[] _pixels;
        private bool _readable = true;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            _pixels = new Color[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; }

        /// <summary>The image bytes last given to LoadImage (null before).</summary>
        internal byte[] imageData { get; private set; }

        private void CheckReadable()
        {
            if (!_readable) throw new InvalidOperationException($"Texture '{name}' is not readable, the texture memory can not be accessed from scripts.");
        }

        public Color[] GetPixels() { CheckReadable(); return (Color[])_pixels.Clone(); }

        public Color GetPixel(int x, int y)
        {
            CheckReadable();
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return _pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            CheckReadable();
            if (x >= 0 && y >= 0 && x < width && y < height) _pixels[y * width + x] = color;
        }

        public void SetPixels(Color[] colors)
        {
            CheckReadable();
            if (colors == null || colors.Length != _pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, _pixels, _pixels.Length);
        }

        public void SetPixels32(Color32[] colors) => SetPixels(colors?.Select(c => (Color)c).ToArray());

        /// <summary>Uploads the pixels (nothing to do here); with makeNoLongerReadable the pixels can no longer be read or set.</summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
            CheckReadable();
            if (makeNoLongerReadable) _readable = false;
        }

        /// <summary>
        /// Takes the size of the PNG or JPEG image in the bytes and keeps the bytes; the pixels become clear
        /// (the stand-in does not decode images). Returns false, changing nothing, for other data.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (!TryReadImageSize(data, out int w, out int h)) return false;
            width = w;
            height = h;
            _pixels = new Color[w * h];
            _readable = true;
            imageData = (byte[])data.Clone();
            return true;
        }

        private static bool TryReadImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 24) return false;
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G' && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                // Walk the JPEG segments to the first start-of-frame marker, which holds the size.
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF) { i += m == 0xFF ? 1 : 2; continue; }
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    /// <summary>A render target; the GL stand-in draws nothing into it.</summary>
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        /// <summary>The target that drawing goes to (null = the screen).</summary>
        public static RenderTexture active { get; set; }

        public bool Create() => true;
        public void Release() { }
    }

    /// <summary>A rectangle of a texture with a pivot, as UI images and sprite renderers show it.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>The area of the texture, in pixels.</summary>
        public Rect rect { get; private set; }

        /// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
        public Vector2 pivot { get; private set; }

        public float pixelsPerUnit { get; private set; }

        /// <summary>A sprite of the texture's rect; the pivot is given as a fraction of the rect (0..1).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
            };
        }
    }

    /// <summary>A font asset, known by name.</summary>
    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }
}
