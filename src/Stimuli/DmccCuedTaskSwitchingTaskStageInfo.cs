/*
 * Declares the editable settings for the cued task switching stage. Each public property is tied
 * by its DisplayInputField key to the class-level display attribute with the same key, and that
 * attribute supplies the editor label and the default value. The three display overrides return
 * either fixed text or the inherited StageLabel. Nothing here parses or checks values: strings
 * such as Trials and KeyboardInputs are stored exactly as typed.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Cued task switching stage of the old DMCC set, started by
    /// MenuManager.InitiateDmccCuedTaskSwitchingTask in DmccCuedTaskSwitchingTaskScene. DatasetId and
    /// TrialJsonFile (a file path, empty for none) choose the trial JSON, Trials and the three
    /// practice lists the fixed trial indices, the durations (seconds) the timing; TaskOnly and the
    /// Enable flags choose the phases: the baseline, proactive and reactive tutorials with their
    /// practice (and remedial) runs, then the assessment.
    /// </summary>
    [PropertyChoiceTitle("Dmcc Cued Task Switching Task", "DmccCuedTaskSwitchingTask")]
    [PropertyChoiceInfo("Dmcc Cued Task Switching Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Dmcc Cued Task Switching Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial (Baseline)", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableTutorial2", "Enable Tutorial 2 (Proactive)", true)]
    [BoolDisplay("EnablePractice2", "Enable Practice 2", true)]
    [BoolDisplay("EnableRemedial2", "Enable Remedial 2", true)]
    [BoolDisplay("EnableTutorial3", "Enable Tutorial 3 (Reactive)", true)]
    [BoolDisplay("EnablePractice3", "Enable Practice 3", true)]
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
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class DmccCuedTaskSwitchingTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The type caption is fixed, while DisplayText and DisplayName both echo the inherited
        /// StageLabel, whose StringFieldDisplay default is this same caption.
        /// </summary>
        public override string DisplayStageTypeText => "Dmcc Cued Task Switching Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Each DisplayInputField key must exactly match the first argument of a class-level
        /// display attribute. Renaming only one side unlinks the property from its label and
        /// default. DatasetId defaults to "default".
        /// </summary>
        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        /// <summary>
        /// TaskOnly defaults to false and every Enable flag below defaults to true, so a new stage
        /// has every phase switched on until someone turns one off.
        /// </summary>
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        /// <summary>
        /// There is an EnableRemedial2 but no EnableRemedial3, so the third tutorial block has no
        /// remedial switch in these settings.
        /// </summary>
        [DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
        [DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
        [DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; }
        [DisplayInputField("EnableTutorial3")] public bool EnableTutorial3 { get; set; }
        [DisplayInputField("EnablePractice3")] public bool EnablePractice3 { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        /// <summary>
        /// Trials and all three practice lists default to empty strings and are held as raw text in
        /// this class.
        /// </summary>
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        [DisplayInputField("PracticeTrials3")] public string PracticeTrials3 { get; set; }
        /// <summary>
        /// Durations are doubles in seconds with a floor of 0 and a ceiling of double.MaxValue. The
        /// defaults are 1 s for ITI, cue and delay, 2 s for probe and 0 s for feedback.
        /// </summary>
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        [DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
        [DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        /// <summary>
        /// Defaults to 2 s, the same as the ProbeDuration default.
        /// </summary>
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        /// <summary>
        /// UsingKeyboardInputs and UsingKeyboardTextLabels both default to false, and
        /// KeyboardInputs is a free string that starts empty.
        /// </summary>
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
