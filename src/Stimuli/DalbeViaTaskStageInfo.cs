using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// DalbeVia (arrow flanker) stage of the old JALTANEX set, started by
    /// MenuManager.InitiateDalbeViaTask in DalbeViaTaskScene. It carries the fields of
    /// DalbeViaTaskConfig: DatasetId and TrialJsonFile (a file path, empty for none) choose the trial
    /// JSON, Trials and PracticeTrials the fixed trial indices, UseTrialCount and TrialCount cap the
    /// trials, ResponseTimeoutTime (seconds) the answer window; TaskOnly, EnableTutorial and
    /// EnablePractice choose the phases, which end in the assessment.
    /// </summary>
    [PropertyChoiceTitle("DalbeVia Task", "DalbeViaTask")]
    [PropertyChoiceInfo("DalbeVia Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "DalbeVia Task")]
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
    public class DalbeViaTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "DalbeVia Task";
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
    }
}
