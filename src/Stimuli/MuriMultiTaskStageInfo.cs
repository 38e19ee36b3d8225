using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// MuriMulti stage of the old MURI set, started by MenuManager.InitiateMuriMultiTask in
    /// MuriMultiTaskScene. DatasetId and TrialJsonFile (a file path, empty for none) choose the trial
    /// JSON, Trials and the practice lists the fixed trial indices, the durations (seconds) the timing;
    /// TaskOnly and the Enable flags choose the queue: tutorial, practice, tutorial 2, practice 2, then
    /// the assessment.
    /// </summary>
    [PropertyChoiceTitle("Muri Multi Task", "MuriMultiTask")]
    [PropertyChoiceInfo("Muri Multi Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Muri Multi Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableTutorial2", "Enable Tutorial 2", true)]
    [BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 3, 0, double.MaxValue, "s")]
    public class MuriMultiTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Muri Multi Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
        [DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
    }
}
