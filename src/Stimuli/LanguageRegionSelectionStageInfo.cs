/*
 * Stage settings holding a label and the SetGlobally flag; all three display strings come from the
 * class itself, and the label defaults to "Language Region Selection".
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Sets the language and region that later stages are localized to.
    /// </summary>
    [PropertyChoiceTitle("Language Region Selection", "LanguageRegionSelection")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Language Region Selection")]
    [BoolDisplay("SetGlobally", "Set Globally", false)]
    public class LanguageRegionSelectionStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Language Region Selection";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// False by default through its BoolDisplay attribute, bound by the matching "SetGlobally"
        /// key.
        /// </summary>
        [DisplayInputField("SetGlobally")]
        public bool SetGlobally { get; set; }
    }
}
