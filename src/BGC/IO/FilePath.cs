using System.IO;
using System.Linq;

namespace BGC.IO
{
    /// <summary>
    /// Helpers for naming files.
    /// </summary>
    public static class FilePath
    {
        /// <summary>
        /// The name with every character a file name cannot hold replaced by the given one; the
        /// fallback when nothing but blanks is left.
        /// </summary>
        public static string SanitizeForFilename(string name, char replacement, string fallback)
        {
            string sanitized = string.Concat((name ?? "").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? replacement : c)).Trim();
            return sanitized.Length == 0 ? fallback : sanitized;
        }

        /// <summary>
        /// The path if no file is there, else the first free one with " (n)" before the extension.
        /// </summary>
        public static string NextAvailableFilePath(string path)
        {
            string directory = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            string candidate = path;
            for (int n = 1; File.Exists(candidate); n++)
            {
                candidate = Path.Combine(directory, $"{name} ({n}){extension}");
            }
            return candidate;
        }
    }
}
