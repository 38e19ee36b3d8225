using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// An image file a stage names by URL, handed to its screen as it is.
    /// </summary>
    [StringFieldDisplay("URL", "URL")]
    public class DownloadableImageFile : CommonPropertyGroup
    {
        [DisplayInputField("URL")]
        public string URL { get; set; }
    }
}
