/*
 * Offers the SOM track bundles as a dropdown choice and turns a chosen bundle name into a genre
 * code by stripping the "somtracks" prefix.
 */
using BGC.Parameters;
using Downloadable;
using System.Collections.Generic;

namespace Stimuli
{
    [StringDropdownDisplay("BundleName", "Bundle Name", "somtrackspotw", false, "GetBundleNames")]
    public class SOMDownloadableAssetBundle : DownloadableAssetBundle
    {
        public readonly static List<string> BundleNames = new List<string> {
            "",
            "somtracksbluesorgan",
            "somtracksclassical",
            "somtracksfunk",
            "somtracksjazz",
            "somtrackslatin",
            "somtrackspotw",
            "somtracksrock"
        };

        /// <summary>
        /// Returns the shared static list itself rather than a copy, so a caller that modifies it
        /// also changes the dropdown's options.
        /// </summary>
        public static List<string> GetBundleNames()
        {
            return BundleNames;
        }

        public string GetGenreCode()
        {
            return BundleNameToGenreCode(BundleName);
        }

        /// <summary>
        /// Removes every occurrence of "somtracks" in the name, so "somtracksjazz" yields "jazz". A
        /// null name throws NullReferenceException.
        /// </summary>
        public static string BundleNameToGenreCode(string bundleName)
        {
            return bundleName.Replace("somtracks", "");
        }
    }
}
