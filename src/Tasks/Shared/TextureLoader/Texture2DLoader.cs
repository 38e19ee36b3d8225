/*
 * Decodes an image file into a texture on the first read of Texture and returns that same texture
 * afterwards.
 */
using System.IO;
using UnityEngine;

namespace Tasks.Shared.TextureLoader
{
    /// <summary>
    /// A downloaded image file, read into a texture when first asked for.
    /// </summary>
    public class Texture2DLoader
    {
        private Texture2D texture;

        public string FilePath { get; }

        public Texture2DLoader(string filePath)
        {
            FilePath = filePath;
        }

        public Texture2D Texture
        {
            get
            {
                // A texture destroyed elsewhere compares equal to null, so the file is read again.
                if (texture == null)
                {
                    // LoadImage resizes the 2x2 starting size to the image's own dimensions.
                    texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(FilePath) };
                    texture.LoadImage(File.ReadAllBytes(FilePath));
                }
                return texture;
            }
        }
    }
}
