using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Stroop-squared task stage, started through the NewVelveTorTask scene's entry point. It
    /// carries what the task's data source, views and phase builders read: DatasetId and
    /// TrialJsonFile (its DownloadPath) choose the trial JSON; Trials and PracticeTrials become
    /// fixedTrials and fixedPracticeTrials (comma-separated zero-based indices; practice and
    /// remedial share the practice list); UseTrialCount and TrialCount cap the scored trials; the
    /// ITI and response timeout (seconds) become the timing config; the button opacities, the
    /// stimulus vertical offset, the keyboard settings and the feedback settings go to the views.
    /// EnableNewTutorial builds the scripted tutorial alone, TaskOnly the task-only phase alone;
    /// otherwise the enabled tutorial, practice, remedial (after practice, run when practice had at
    /// least PracticeErrorsForRemedial errors) and assessment are built in that order.
    /// </summary>
    [PropertyChoiceTitle("New VelveTor Task", "NewVelveTorTask")]
    [PropertyChoiceInfo("New VelveTor Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New VelveTor Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [BoolDisplay("UseTrialCount", "Use Trial Count", false)]
    [IntFieldDisplay("TrialCount", "Trial Count", 0)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1, 0, 1, "")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [DoubleFieldDisplay("StimulusVerticalOffset", "Stimulus Vertical Offset", 0, double.MinValue, double.MaxValue, "px")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewVelveTorTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New VelveTor Task";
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
        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
        [DisplayInputField("TrialCount")] public int TrialCount { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
        [DisplayInputField("StimulusVerticalOffset")] public double StimulusVerticalOffset { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Two key names, for the first and the second response button, e.g. "LeftArrow, RightArrow".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }

        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(NewMuri.MuriFeedbackSettings))]
        public NewMuri.MuriFeedbackSettings FeedbackSettings { get; set; }
    }
}
