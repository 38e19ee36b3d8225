using System.IO;
using BGC.IO;
using BGC.Parameters;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Downloadable
{
    /// <summary>
    /// An asset bundle a stage names by bundle name. It is read from the data folder's
    /// AssetBundles folder (&lt;data&gt;/AssetBundles/&lt;BundleName&gt;); no bundle is fetched from
    /// a server here, so it has no download URL. Loaded once until released.
    /// </summary>
    [StringFieldDisplay("BundleName", "Bundle Name", "")]
    public class DownloadableAssetBundle : CommonPropertyGroup
    {
        private AssetBundle bundle;

        [DisplayInputField("BundleName")]
        public string BundleName { get; set; }

        /// <summary>
        /// The name progress and error messages show.
        /// </summary>
        public string DisplayName { get; set; }

        public string DownloadURL => "";

        public string DownloadPath => Path.Combine(DataManagement.RootDirectory, "AssetBundles", BundleName ?? "");

        public bool IsLoaded => bundle != null;

        /// <summary>
        /// Loads the bundle unless it is loaded; false when the file is missing or unreadable.
        /// </summary>
        public bool LoadBundle()
        {
            if (bundle == null && !string.IsNullOrEmpty(BundleName))
            {
                bundle = AssetBundle.LoadFromFile(DownloadPath);
            }
            return bundle != null;
        }

        public UniTask LoadBundleAsync()
        {
            LoadBundle();
            return UniTask.Yield();
        }

        /// <summary>
        /// The named asset of the loaded bundle; null when the bundle is not loaded or lacks it.
        /// </summary>
        public T LoadAsset<T>(string assetName) where T : Object
        {
            return bundle != null ? bundle.LoadAsset<T>(assetName) : null;
        }

        public void ReleaseBundle(bool unloadAllLoadedObjects = true)
        {
            bundle?.Unload(unloadAllLoadedObjects);
            bundle = null;
        }
    }
}
