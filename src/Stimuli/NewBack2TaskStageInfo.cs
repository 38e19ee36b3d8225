using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Back2 task stage, started through the NewBack2Task scene's entry point. It carries what the
    /// task's data source and phase builders read: DatasetId and TrialJsonFile (its DownloadPath)
    /// choose the trial JSON, Trials and PracticeTrials become fixedTrials and fixedPracticeTrials
    /// (comma-separated zero-based indices), and the four durations (seconds) become the timing
    /// config: the inter-trial interval, how long the probe shows, and how long the answer buttons
    /// wait, on the trials that need no answer for NoResponseRequiredTimeoutTime. TaskOnly builds
    /// the task-only phase alone; otherwise the enabled tutorial and practice run before the
    /// assessment.
    /// </summary>
    [PropertyChoiceTitle("New Back2 Task", "NewBack2Task")]
    [PropertyChoiceInfo("New Back2 Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Back2 Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 8, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("NoResponseRequiredTimeoutTime", "No Response Required Timeout Time", 5, 0, double.MaxValue, "s")]
    public class NewBack2TaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Back2 Task";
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
