/*
 * Holds an AX-CPT stage's settings as properties bound to the editor. Each class attribute gives a
 * key, label, default and range, and the property with the matching DisplayInputField key holds
 * the value. The class only stores these values and does not validate or combine them.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// AX-CPT stage of the old DMCC set, started by MenuManager.InitiateDmccAxCptTask in
    /// DmccAxCptTaskScene. DatasetId names the trial asset and the dataset the phase builders look
    /// up; TrialJsonFile (a file path, empty for none) reads the trials from a file instead; Trials
    /// and the practice lists are the fixed trial indices, the durations (seconds) the timing;
    /// TaskOnly and the Enable flags choose tutorial, practice, tutorial 2 and practice 2 before the
    /// assessment, which always runs.
    /// </summary>
    [PropertyChoiceTitle("Dmcc AX-CPT Task", "DmccAxCptTask")]
    [PropertyChoiceInfo("Dmcc AX-CPT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Dmcc AX-CPT Task")]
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
    [DoubleFieldDisplay("CueDuration", "Cue Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DelayDuration", "Delay Duration", 4, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("BorderDuration", "Border Duration", 0.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ProbeDuration", "Probe Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("Response1Timeout", "Cue Response Timeout", 5.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("Response2Timeout", "Probe Response Timeout", 5.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1, 0, 1, "")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class DmccAxCptTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Dmcc AX-CPT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
        // TaskOnly defaults to false and all four Enable flags to true; each is a separate boolean
        // here.
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; }
        [DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; }
        // The three trial lists are plain strings, empty by default, stored as typed.
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        // These are trial timings in seconds, each 0 or more. The defaults are cue 0.5, delay 4,
        // border 0.3, probe 0.5 and ITI 1.3, which add up to 6.6 s.
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        [DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
        [DisplayInputField("BorderDuration")] public double BorderDuration { get; set; }
        [DisplayInputField("ProbeDuration")] public double ProbeDuration { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        // The two answer windows, one after the cue and one after the probe according to their
        // labels, both default to 5.5 s.
        [DisplayInputField("Response1Timeout")] public double Response1Timeout { get; set; }
        [DisplayInputField("Response2Timeout")] public double Response2Timeout { get; set; }
        // Opacities range from 0 to 1. The disabled default is written as the float 0.25f, which
        // converts exactly to the double 0.25.
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
        // Keyboard use is a flag, a free input string that is empty by default, and a flag for
        // text labels; this class does not fix the string's format.
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
    }
}
