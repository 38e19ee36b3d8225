using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// A file a stage names by URL, handed to its task as it is.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableFileRaw : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }
    }
}
