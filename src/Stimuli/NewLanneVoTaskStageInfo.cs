using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// LanneVo (Simon squared) task stage, started through the NewLanneVoTask scene's entry point.
    /// DatasetId and TrialJsonFile (its DownloadPath) choose the trial JSON; Trials and
    /// PracticeTrials become fixedTrials and fixedPracticeTrials (comma-separated zero-based
    /// indices; practice and remedial share the practice list); ITIDuration and
    /// ResponseTimeoutTime (seconds) become the trial timing; the keyboard settings become the
    /// response buttons' keys (keyboardInputsEnabled, keyListString, keyLabelsEnabled).
    /// EnableNewTutorial alone builds the scripted tutorial; otherwise TaskOnly alone builds the
    /// task-only phase, or the Enable flags choose among tutorial, practice (with remedial) and
    /// assessment.
    /// </summary>
    [PropertyChoiceTitle("New LanneVo Task", "NewLanneVoTask")]
    [PropertyChoiceInfo("New LanneVo Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New LanneVo Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 2, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewLanneVoTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New LanneVo Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }

        /// <summary>
        /// When its URL is set, the trial JSON is read from its download path instead of the
        /// dataset asset named by DatasetId.
        /// </summary>
        [DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }

        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Two key names, for the first and the second response button, e.g. "LeftArrow, RightArrow".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
