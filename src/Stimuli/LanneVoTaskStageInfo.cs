using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// LanneVo (Simon squared) stage of the old JALTANEX set, started by
    /// MenuManager.InitiateLanneVoTask in LanneVoTaskScene. DatasetId and TrialJsonFile (a file path,
    /// empty for none) choose the trial JSON, Trials and PracticeTrials the fixed trial indices,
    /// UseTrialCount and TrialCount cap the number of trials, the durations (seconds) the timing;
    /// TaskOnly, EnableTutorial and EnablePractice choose the phases, which end in the assessment.
    /// </summary>
    [PropertyChoiceTitle("LanneVo Task", "LanneVoTask")]
    [PropertyChoiceInfo("LanneVo Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "LanneVo Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [BoolDisplay("UseTrialCount", "Use Trial Count", false)]
    [IntFieldDisplay("TrialCount", "Trial Count", 0, 0)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 2, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class LanneVoTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "LanneVo Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
        [DisplayInputField("TrialCount")] public int TrialCount { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
