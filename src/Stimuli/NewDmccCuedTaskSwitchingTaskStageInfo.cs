using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Cued task switching stage, started through the NewDmccCuedTaskSwitchingTask scene's entry
    /// point. It carries what the task's data source, views and phase builders read: DatasetId and
    /// TrialJsonFile (its DownloadPath) choose the trial JSON; Trials and PracticeTrials(2, 3)
    /// become fixedTrials and fixedPracticeTrials(2, 3) (comma-separated zero-based indices; each
    /// practice list also serves the remedial phase of its round); the durations (seconds),
    /// FixedStimDuration and the response timeout become the timing config, and the keyboard
    /// settings the response view's keyboard input config (keyboardInputsEnabled, keyListString,
    /// keyLabelsEnabled). EnableNewTutorial, TaskOnly and the Enable flags choose the phases the
    /// tasks provider builds: the scripted new tutorial alone, task-only alone, or the enabled ones
    /// of tutorial, practice and remedial of the three rounds, then assessment.
    /// </summary>
    [PropertyChoiceTitle("New Dmcc Cued Task Switching Task", "NewDmccCuedTaskSwitchingTask")]
    [PropertyChoiceInfo("New Dmcc Cued Task Switching Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Dmcc Cued Task Switching Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial", false)]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial (Baseline)", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableTutorial2", "Enable Tutorial 2 (Proactive)", true)]
    [BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
    [BoolDisplay("EnableRemedial2", "Enable Remedial 2", true)]
    [BoolDisplay("EnableTutorial3", "Enable Tutorial 3 (Reactive)", true)]
    [BoolDisplay("EnablePractice3", "Enable Practice 3", true)]
    [BoolDisplay("EnableRemedial3", "Enable Remedial 3", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "")]
    [StringFieldDisplay("PracticeTrials3", "Practice Trials 3", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("CueDuration", "Cue Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DelayDuration", "Delay Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ProbeDuration", "Probe Duration", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 2, 0, double.MaxValue, "s")]
    [BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewDmccCuedTaskSwitchingTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Dmcc Cued Task Switching Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }

        /// <summary>
        /// When its URL is set, the trial JSON is read from its download path instead of the
        /// dataset asset named by DatasetId.
        /// </summary>
        [DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }

        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
        [DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
        [DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; }
        [DisplayInputField("EnableTutorial3")] public bool EnableTutorial3 { get; set; }
        [DisplayInputField("EnablePractice3")] public bool EnablePractice3 { get; set; }
        [DisplayInputField("EnableRemedial3")] public bool EnableRemedial3 { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        [DisplayInputField("PracticeTrials3")] public string PracticeTrials3 { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        [DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
        [DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Two key names, for the first (vowel/even) and second (consonant/odd) button, e.g.
        /// "LeftArrow, RightArrow".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
