using System;
using System.Collections.Generic;

namespace Downloadable
{
    /// <summary>
    /// The images that stages share from one asset bundle. Its manifest and bundle are not in this
    /// fragment.
    /// </summary>
    public class SharedImageManifest
    {
        public static SharedImageManifest Instance => throw new NotSupportedException(nameof(SharedImageManifest));

        public static DownloadableAssetBundle AssetBundle => throw new NotSupportedException(nameof(SharedImageManifest));

        public IEnumerable<string> GetSharedImageNames() => throw new NotSupportedException(nameof(SharedImageManifest));
    }
}
