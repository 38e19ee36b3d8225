using BGC.Parameters;

namespace Downloadable
{
    /// <summary>
    /// An asset bundle a stage names, loaded before its task and released after. Asset bundles
    /// are Unity's, so here loading keeps state only.
    /// </summary>
    [StringFieldDisplay("BundleName", "Bundle Name")]
    public class DownloadableAssetBundle : CommonPropertyGroup
    {
        [DisplayInputField("BundleName")]
        public string BundleName { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadBundle()
        {
            IsLoaded = true;
        }

        public void ReleaseBundle(bool unloadAllLoadedObjects)
        {
            IsLoaded = false;
        }
    }
}
