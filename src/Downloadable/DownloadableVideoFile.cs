using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// A video file a stage names by URL. A local path (absolute, relative to the data folder, or a
    /// file:// URL) is played where it is, resolved as a JSON file's path is; fetching web URLs
    /// belongs to the download manager, so they have no file path here.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableVideoFile : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }

        /// <summary>
        /// The local file played: "" when no URL is set, null for a web URL.
        /// </summary>
        public string FilePath => new DownloadableJsonFile { URL = URL }.DownloadPath;
    }
}
