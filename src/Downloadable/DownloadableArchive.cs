using System.IO;
using BGC.IO;
using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// A zip archive a stage names by URL, used from the folder it is unpacked into: the URL's
    /// local path (relative to the data folder) without its extension.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableArchive : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }

        public string FolderPath
        {
            get
            {
                string path = Path.ChangeExtension((URL ?? "").Trim(), null);
                return Path.IsPathRooted(path) ? path : Path.Combine(DataManagement.RootDirectory, path);
            }
        }
    }
}
