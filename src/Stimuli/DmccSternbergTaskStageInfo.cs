using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Sternberg task stage of the old DMCC set, started by MenuManager.InitiateDmccSternbergTask in
    /// DmccSternbergTaskScene. It carries what the task's data source, views and phase builders
    /// read: DatasetId and TrialJsonFile (a file path, empty for none) choose the trial JSON, Trials
    /// and PracticeTrials the fixed trial indices, the durations and the response timeout (seconds)
    /// the timing, the button opacities and keyboard settings the response view; TaskOnly and the
    /// Enable flags choose the phases.
    /// </summary>
    [PropertyChoiceTitle("Dmcc Sternberg Task", "DmccSternbergTask")]
    [PropertyChoiceInfo("Dmcc Sternberg Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Dmcc Sternberg Task")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [StringFieldDisplay("TrialJsonFile", "Trial JSON File", "")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
    [DoubleFieldDisplay("List1Duration", "List 1 Duration", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("List2Duration", "List 2 Duration", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("Delay", "Delay", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ProbeDuration", "Probe Duration", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1, 0, 1, "")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class DmccSternbergTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Dmcc Sternberg Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("List1Duration")] public double List1Duration { get; set; }
        [DisplayInputField("List2Duration")] public double List2Duration { get; set; }
        [DisplayInputField("Delay")] public double Delay { get; set; }
        [DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Two key names, for the NO and the YES button, e.g. "LeftArrow, RightArrow".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
