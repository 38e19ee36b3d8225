using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Chegss stage (a word heard in masking noise, then a choice among pictures), started through
    /// ChegssTaskScene's entry point over the scene's trials. EnableNewTutorial builds the scripted
    /// tutorial alone, TaskOnly the scored phase alone; otherwise the enabled practice and
    /// assessment run in that order. The noise plays at NoiseVolume, or, with
    /// UseDifficultyAlgorithm, at the volume the algorithm's difficulty maps to; without the
    /// algorithm, TerminateAfterNTrials (above 0) ends the scored phase early. The durations are
    /// seconds; a response timeout of 0 or less waits for an answer.
    /// </summary>
    [PropertyChoiceTitle("Chegss Task", "ChegssTask")]
    [PropertyChoiceInfo("Chegss Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Chegss Task")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimDelayDuration", "Stimulus Delay Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 8, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("NoiseVolume", "Noise Volume", 0.5, 0, 1, "")]
    [BoolDisplay("UseDifficultyAlgorithm", "Use Difficulty Algorithm", false)]
    [IntFieldDisplay("TerminateAfterNTrials", "Terminate After N Trials", 0, 0, int.MaxValue, "")]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1, 0, 1, "")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [BoolDisplay("UseSubmitButton", "Use Submit Button", false)]
    [StringFieldDisplay("SubmitButtonText", "Submit Button Text", "Submit")]
    [BoolDisplay("EnableSkip", "Enable Skip", false)]
    [StringFieldDisplay("SkipButtonKey", "Skip Button Key", "")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class ChegssTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Chegss Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("StimDelayDuration")] public double StimDelayDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("NoiseVolume")] public double NoiseVolume { get; set; }
        [DisplayInputField("UseDifficultyAlgorithm")] public bool UseDifficultyAlgorithm { get; set; }

        [PropertyGroupTitle("Difficulty Algorithm", "")]
        [AppendSelection(typeof(ChegssStandardAlgorithm))]
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm { get; set; }

        [DisplayInputField("TerminateAfterNTrials")] public int TerminateAfterNTrials { get; set; }
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set; }
        [DisplayInputField("UseSubmitButton")] public bool UseSubmitButton { get; set; }
        [DisplayInputField("SubmitButtonText")] public string SubmitButtonText { get; set; }
        [DisplayInputField("EnableSkip")] public bool EnableSkip { get; set; }

        /// <summary>
        /// A key name that answers as the skip button does, e.g. "Space"; empty for none.
        /// </summary>
        [DisplayInputField("SkipButtonKey")] public string SkipButtonKey { get; set; }
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }

        /// <summary>
        /// Key names for the answer buttons in order, e.g. "Alpha1, Alpha2, Alpha3, Alpha4".
        /// </summary>
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }

        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(NewMuri.MuriFeedbackSettings))]
        public NewMuri.MuriFeedbackSettings FeedbackSettings { get; set; }
    }
}
