/*
 * Declares the Stroop stage's editable settings. Each property's DisplayInputField key ties it to
 * the class-level attribute with the same key, which gives its label and default. The display
 * overrides echo the inherited StageLabel. Values are stored as typed, with no parsing or range
 * check in this class.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Stroop task stage of the old DMCC set, started by MenuManager.InitiateDmccStroopTask in
    /// DmccStroopTaskScene. DatasetId and TrialJsonFile (a file path, empty for none) choose the trial
    /// JSON, Trials and PracticeTrials the fixed trial indices, the durations (seconds) the timing,
    /// and TaskOnly, EnableTutorial and EnablePractice the phases; the keyboard settings go to the
    /// response view.
    /// </summary>
    [PropertyChoiceTitle("Dmcc Stroop Task", "DmccStroopTask")]
    [PropertyChoiceInfo("Dmcc Stroop Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Dmcc Stroop Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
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
    public class DmccStroopTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The type caption is fixed; DisplayText and DisplayName both return StageLabel, whose
        /// attribute default repeats this caption.
        /// </summary>
        public override string DisplayStageTypeText => "Dmcc Stroop Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        /// <summary>
        /// Unlike the two other DMCC stages, this one has no EnableRemedial or EnableAssessment
        /// flag. TaskOnly defaults to false and both Enable flags default to true.
        /// </summary>
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        /// <summary>
        /// Both lists default to empty and are kept as raw text.
        /// </summary>
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        /// <summary>
        /// Timing defaults are 2 s for the stimulus, 0.25 s for the blank and 1 s for the ITI, each
        /// bounded below by 0.
        /// </summary>
        [DisplayInputField("StimulusDuration")] public double StimulusDuration { get; set; }
        [DisplayInputField("BlankDuration")] public double BlankDuration { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        /// <summary>
        /// Defaults to 3 s, one second longer than the StimulusDuration default.
        /// </summary>
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        /// <summary>
        /// Keyboard settings default to off, with an empty KeyboardInputs string.
        /// </summary>
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
