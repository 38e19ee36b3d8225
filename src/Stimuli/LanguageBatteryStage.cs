/*
 * Stage settings that pair a task ID and a language name with a downloadable JSON file, all edited
 * through the attribute-driven property display. The stage's name and list text both read
 * StageLabel.
 */
using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Adds a task's localization data, for one language, to the running localization manager.
    /// </summary>
    [PropertyChoiceTitle("Language Data", "LanguageData")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Language Data")]
    [StringFieldDisplay("DataTaskID", "Data Task ID", "")]
    [StringFieldDisplay("SelectedLanguage", "Selected Language", "")]
    public class LanguageBatteryStage : GeneralBatteryStageInfo
    {
        /// <summary>
        /// Only the type text is fixed; renaming StageLabel changes the other two strings.
        /// </summary>
        public override string DisplayStageTypeText => "Language Data";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Bound by the "DataTaskID" key, which must equal the StringFieldDisplay key on the class;
        /// that attribute makes it empty by default.
        /// </summary>
        [DisplayInputField("DataTaskID")]
        public string DataTaskID { get; set; }

        [DisplayInputField("SelectedLanguage")]
        public string SelectedLanguage { get; set; }

        /// <summary>
        /// Shown inline within this stage's editor instead of as a separate group.
        /// </summary>
        [DisplayPropertyGroupInline("LanguageData", "Language Data")]
        public DownloadableJsonFile LanguageData { get; set; }
    }
}
