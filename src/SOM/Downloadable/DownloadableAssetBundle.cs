namespace SOM.Downloadable
{
    /// <summary>
    /// The SOM progression's genre audio bundles: an asset bundle as any stage names one.
    /// </summary>
    public class DownloadableAssetBundle : global::Downloadable.DownloadableAssetBundle
    {
    }
}
