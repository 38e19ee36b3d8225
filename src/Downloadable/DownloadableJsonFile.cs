using System;
using System.IO;
using BGC.IO;
using BGC.Parameters;
using LightJson;

namespace Downloadable
{
    /// <summary>
    /// A JSON file a stage names by URL. A local path (absolute, relative to the data folder, or a
    /// file:// URL) is read where it is; fetching web URLs belongs to the download manager, so they
    /// have no download path here.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableJsonFile : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }

        /// <summary>
        /// The local file the JSON is read from: "" when no URL is set, null for a web URL.
        /// </summary>
        public string DownloadPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(URL))
                {
                    return "";
                }
                string url = URL.Trim();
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
