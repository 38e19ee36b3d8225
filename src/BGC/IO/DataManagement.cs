using System.IO;
using UnityEngine;

namespace BGC.IO
{
    /// <summary>
    /// Paths of the app's data files, all under Application.persistentDataPath. The folders are
    /// created on request, so callers can write to the returned path at once.
    /// </summary>
    public static class DataManagement
    {
        /// <summary>The root of every data folder.</summary>
        public static string RootDirectory => Application.persistentDataPath;

        /// <summary>The path of a data folder, created if it does not exist.</summary>
        public static string PathForDataDirectory(string dataDirectory)
        {
            string path = Path.Combine(RootDirectory, dataDirectory);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The path of a folder inside a data folder, created if it does not exist.</summary>
        public static string PathForDataSubDirectory(params string[] dataDirectories)
        {
            string path = Path.Combine(RootDirectory, Path.Combine(dataDirectories));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The path of a file in a data folder. A rooted dataDirectory is used as it is. The folder
        /// is created unless createDirectory is false.
        /// </summary>
        public static string PathForDataFile(string dataDirectory, string fileName, bool createDirectory = true)
        {
            string directory = Path.Combine(RootDirectory, dataDirectory);
            if (createDirectory)
            {
                Directory.CreateDirectory(directory);
            }
            return Path.Combine(directory, fileName);
        }
    }
}
