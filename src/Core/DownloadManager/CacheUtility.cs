using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BGC.IO;
using UnityEngine;

namespace Core.DownloadManager
{
    /// <summary>
    /// The download cache. Files are kept per local id (the server code, or the user name) under
    /// the data folder: Cache/{localId}/{safe file name}, each with a "{safe file name}.meta.json"
    /// holding the headers it was downloaded with. Partial downloads live in
    /// PartialDownload/{localId}/ in the same shape.
    /// </summary>
    public static class CacheUtility
    {
        private const string CacheDirectoryName = "Cache";
        private const string PartialDownloadDirectoryName = "PartialDownload";
        private const string MetadataSuffix = ".meta.json";
        // Long enough to keep names readable, short enough that the hashed name, its extension
        // and the ".meta.json" suffix stay well under the usual 255-character file name limit.
        private const int MaxNameLength = 64;

        /// <summary>
        /// Returns localId made safe to use as one folder name: every character other than a
        /// letter, a digit, '-' or '_' becomes '_'. Throws on an empty id, which would otherwise
        /// name the whole cache.
        /// </summary>
        public static string SanitizeLocalId(string localId)
        {
            if (string.IsNullOrWhiteSpace(localId))
            {
                throw new ArgumentException("A local id is required for the download cache.", nameof(localId));
            }

            return Sanitize(localId.Trim());
        }

        /// <summary>
        /// Returns a file name for a URL or local path: the sanitized last path segment (no query),
        /// cut to a bounded length, followed by a hash of the whole source and the segment's
        /// extension, e.g. "trials_1a2b3c4d5e6f7a8b.json", so different sources practically never share a name.
        /// </summary>
        public static string GetSafeFileName(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentException("A URL is required for a cache file name.", nameof(url));
            }

            string path = url.Split('?', '#')[0].TrimEnd('/', '\\');
            string segment = path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            string extension = Sanitize(Path.GetExtension(segment).TrimStart('.'));
            string name = Sanitize(Path.GetFileNameWithoutExtension(segment));

            if (name.Length > MaxNameLength)
            {
                name = name.Substring(0, MaxNameLength);
            }

            if (extension.Length > 16)
            {
                extension = extension.Substring(0, 16);
            }

            string hash;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(url));
                hash = BitConverter.ToString(digest, 0, 8).Replace("-", "").ToLowerInvariant();
            }

            string fileName = name.Length > 0 ? $"{name}_{hash}" : hash;
            return extension.Length > 0 ? $"{fileName}.{extension}" : fileName;
        }

        /// <summary>
        /// The path where the file downloaded from url is cached for localId.
        /// </summary>
        public static string GetCacheFilePath(string localId, string url)
        {
            string directory = DataManagement.PathForDataSubDirectory(CacheDirectoryName, SanitizeLocalId(localId));
            return Path.Combine(directory, GetSafeFileName(url));
        }

        /// <summary>
        /// The metadata file kept beside a cached file.
        /// </summary>
        public static string GetCacheMetadataPath(string localId, string url)
        {
            return GetCacheFilePath(localId, url) + MetadataSuffix;
        }

        /// <summary>
        /// Stores the bytes downloaded from url in the cache of localId, replacing an earlier copy,
        /// and writes the headers beside them as a CacheMetadata JSON file. The bytes are written
        /// to a temporary file first, so a failed write never leaves a truncated cached file.
        /// Returns the cached file's path.
        /// </summary>
        public static string SaveCache(string localId, string url, byte[] bytes, HttpHeaderUtility.HeaderData headers)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            string filePath = GetCacheFilePath(localId, url);
            string tempPath = filePath + ".tmp";

            File.WriteAllBytes(tempPath, bytes);
            File.Move(tempPath, filePath, true);
            File.WriteAllText(filePath + MetadataSuffix, JsonUtility.ToJson(CacheMetadata.FromHeaders(url, headers)));
            return filePath;
        }

        /// <summary>
        /// Deletes every cached file and partial download of localId (used when its user is
        /// deleted). Failures are logged, not thrown, so the user deletion still completes.
        /// </summary>
        public static void DeleteAllCache(string localId)
        {
            if (string.IsNullOrWhiteSpace(localId))
            {
                Debug.LogWarning("No local id given; no cache deleted.");
                return;
            }

            string id = SanitizeLocalId(localId);
            foreach (string directoryName in new[] { CacheDirectoryName, PartialDownloadDirectoryName })
            {
                string directory = Path.Combine(DataManagement.RootDirectory, directoryName, id);
                try
                {
                    if (Directory.Exists(directory))
                    {
                        Directory.Delete(directory, true);
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    Debug.LogError($"Failed to delete cache folder {directory}: {e.Message}");
                }
            }
        }

        /// <summary>Replaces every character other than a letter, a digit, '-' or '_' with '_'.</summary>
        private static string Sanitize(string text)
        {
            return new string(text.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_').ToArray());
        }
    }
}
