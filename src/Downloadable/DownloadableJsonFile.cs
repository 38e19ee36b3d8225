using System;
using System.IO;
using BGC.IO;
using BGC.Parameters;
using LightJson;

namespace Downloadable
{
    /// <summary>
    /// A JSON file a stage names by URL. A local path (absolute, relative to the data folder, or a
    /// file:// URL) is read where it is; a web URL is fetched by the download manager before the
    /// battery runs, into the download cache of the battery's local id, and read from there.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableJsonFile : CommonPropertyGroup, IDownloadable
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }

        /// <summary>
        /// Progress messages show the URL's file name.
        /// </summary>
        public string DisplayName => "";

        /// <summary>
        /// The web URL to fetch; "" for a local file, which needs no download.
        /// </summary>
        public string DownloadURL => URL != null && URL.Contains("://") && !URL.Trim().StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? URL.Trim() : "";

        /// <summary>
        /// The local file the JSON is read from: "" when no URL is set, the cached copy for a web URL.
        /// </summary>
        public string DownloadPath => DownloadPathOf(URL);

        /// <summary>
        /// The local file a stage's URL is read from: its LocalPath, or for a web URL the cached copy
        /// in the download cache of the battery's local id.
        /// </summary>
        public static string DownloadPathOf(string url) =>
            LocalPath(url) ?? Core.DownloadManager.CacheUtility.GetCacheFilePath(BatteryManager.LocalId, url.Trim());

        /// <summary>
        /// Where a stage's URL is on this machine: "" when it is blank, the file of a file:// URL, a
        /// rooted path as it is, another path under the data folder; null for a web URL.
        /// </summary>
        public static string LocalPath(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return "";
            }
            url = url.Trim();
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return new Uri(url).LocalPath;
            }
            if (url.Contains("://"))
            {
                return null;
            }
            return Path.IsPathRooted(url) ? url : Path.Combine(DataManagement.RootDirectory, url);
        }

        /// <summary>
        /// The parsed JSON at the download path. Throws InvalidOperationException when there is no
        /// local file to read, and LightJson's parse exception for malformed JSON.
        /// </summary>
        public JsonValue ProcessedData
        {
            get
            {
                string path = DownloadPath;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    throw new InvalidOperationException($"No local JSON file for \"{URL}\" (looked for \"{path}\").");
                }
                return JsonValue.Parse(File.ReadAllText(path));
            }
        }
    }
}
