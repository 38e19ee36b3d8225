using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Stroop task stage, started through the NewDmccStroopTask scene's entry point. DatasetId and
    /// TrialJsonFile (its DownloadPath) choose the trial JSON; Trials and
    /// PracticeTrials become fixedTrials and fixedPracticeTrials (comma-separated zero-based
    /// indices); the word, blank and inter-trial durations and the response timeout (seconds) become
    /// the timing config; the keyboard settings the response keys, one per colour button (e.g.
    /// "R, G, B, Y"). TaskOnly and the Enable flags choose the phases the tasks provider builds:
    /// task-only alone, or tutorial and practice when enabled, then the assessment.
    /// </summary>
    [PropertyChoiceTitle("New Dmcc Stroop Task", "NewDmccStroopTask")]
    [PropertyChoiceInfo("New Dmcc Stroop Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Dmcc Stroop Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [DoubleFieldDisplay("StimulusDuration", "Stimulus Duration", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("BlankDuration", "Blank Duration", 0.25, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 3, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewDmccStroopTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Dmcc Stroop Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }

        /// <summary>
        /// When its URL names a local file, the trial JSON is read from it instead of the dataset
        /// asset named by DatasetId.
        /// </summary>
        [DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }

        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("StimulusDuration")] public double StimulusDuration { get; set; }
        [DisplayInputField("BlankDuration")] public double BlankDuration { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
