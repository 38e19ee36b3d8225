using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// AX-CPT task stage, started through the NewDmccAxCptTask scene's entry point. DatasetId and
    /// TrialJsonFile (its download path) choose the trial JSON; Trials, PracticeTrials and
    /// PracticeTrials2 become the fixed trial lists of the assessment, of practice (and remedial)
    /// and of practice 2 (and remedial 2), as comma-separated zero-based indices; the durations and
    /// the two response windows (seconds) and FixedStimDuration become the timing config; the
    /// button opacities and keyboard settings go to the response view. EnableNewTutorial builds
    /// the scripted tutorial alone, TaskOnly the task alone, else the enabled phases run in the
    /// order tutorial, practice, tutorial 2, practice 2, assessment.
    /// </summary>
    [PropertyChoiceTitle("New Dmcc AX-CPT Task", "NewDmccAxCptTask")]
    [PropertyChoiceInfo("New Dmcc AX-CPT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Dmcc AX-CPT Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial", false)]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableTutorial2", "Enable Tutorial 2", true)]
    [BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [StringFieldDisplay("PracticeTrials2", "Practice Trials 2", "")]
    [DoubleFieldDisplay("CueDuration", "Cue Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DelayDuration", "Delay Duration", 4, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("BorderDuration", "Border Duration", 0.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ProbeDuration", "Probe Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("Response1Timeout", "Cue Response Timeout", 5.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("Response2Timeout", "Probe Response Timeout", 5.5, 0, double.MaxValue, "s")]
    [BoolDisplay("FixedStimDuration", "Fixed Stim Duration", true)]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1, 0, 1, "")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewDmccAxCptTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Dmcc AX-CPT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }

        /// <summary>
        /// When it names a local file, the trial JSON is read from there instead of the dataset
        /// asset named by DatasetId.
        /// </summary>
        [DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }

        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
        [DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        [DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
        [DisplayInputField("BorderDuration")] public double BorderDuration { get; set; }
        [DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("Response1Timeout")] public double Response1Timeout { get; set; }
        [DisplayInputField("Response2Timeout")] public double Response2Timeout { get; set; }
        [DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Two key names, for the Other and the AX button, e.g. "LeftArrow, RightArrow".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
