using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// A folder of task data a stage names by URL (an unpacked archive). A local path (absolute,
    /// relative to the data folder, or a file:// URL) is used where it is; fetching web URLs
    /// belongs to the download manager, so they have no folder here.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableArchive : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }

        /// <summary>
        /// The local folder of the archive's files: "" when no URL is set, null for a web URL.
        /// </summary>
        public string FolderPath => DownloadableJsonFile.LocalPath(URL);
    }
}
