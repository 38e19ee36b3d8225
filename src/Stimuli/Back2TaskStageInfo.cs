using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Back2 stage of the old BACK2 set, started by MenuManager.InitiateBack2Task in Back2TaskScene.
    /// DatasetId and TrialJsonFile (a file path, empty for none) choose the trial JSON, Trials and
    /// PracticeTrials the fixed trial indices, the durations (seconds) the timing (a trial whose
    /// correct response is negative needs no answer and times out after
    /// NoResponseRequiredTimeoutTime); TaskOnly, EnableTutorial and EnablePractice choose the phases,
    /// which end in the assessment.
    /// </summary>
    [PropertyChoiceTitle("Back2 Task", "Back2Task")]
    [PropertyChoiceInfo("Back2 Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Back2 Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 10, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("NoResponseRequiredTimeoutTime", "No Response Required Timeout Time", 2, 0, double.MaxValue, "s")]
    public class Back2TaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Back2 Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("NoResponseRequiredTimeoutTime")] public double NoResponseRequiredTimeoutTime { get; set; }
    }
}
