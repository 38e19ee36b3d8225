/*
 * Holds the label and a free-text language choice that the editor fills in; the stage is listed
 * under its label, and nothing here checks the text against known languages.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Applies a language to the platform's own texts.
    /// </summary>
    [PropertyChoiceTitle("Platform Localization", "PlatformLocalization")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Platform Localization")]
    [StringFieldDisplay("SelectedLanguage", "Selected Language", "")]
    public class PlatformLocalizationStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Platform Localization";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Empty by default in the editor.
        /// </summary>
        [DisplayInputField("SelectedLanguage")]
        public string SelectedLanguage { get; set; }
    }
}
