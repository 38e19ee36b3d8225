using BGC.Parameters;
using Downloadable;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// The game settings the Recollect span and n-back game scenes share: whether the stage is a
    /// tutorial (no progression feedback screen then), how many remedial rounds a tutorial allows,
    /// and the sound bundle every Recollect stage loads.
    /// </summary>
    [BoolDisplay("IsTutorial", "Is Tutorial", false)]
    [IntFieldDisplay("TutorialRemedialLimit", "Tutorial Remedial Limit", 2, 0, int.MaxValue)]
    public abstract class RecollectCommonGameProperties : CommonGamifiedPropertyGroup
    {
        /// <summary>
        /// The sounds of the Recollect game scenes, loaded before a task and released after it.
        /// </summary>
        public static readonly DownloadableAssetBundle staticSoundBundle = new DownloadableAssetBundle { BundleName = "recollectsounds" };

        [DisplayInputField("IsTutorial")]
        public bool IsTutorial { get; set; }

        [DisplayInputField("TutorialRemedialLimit")]
        public int TutorialRemedialLimit { get; set; }
    }
}
