using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Match-to-sample stage (a sample shown, then a choice of its match among options), started
    /// through MatchToSampleTaskScene's entry point over the scene's trials. EnableNewTutorial
    /// builds the scripted tutorial alone, TaskOnly the scored phase alone; otherwise the enabled
    /// practice and assessment run in that order. With UseDifficultyAlgorithm each scored trial is
    /// drawn at the algorithm's level, by ItemSelector among that level's trials; without it the
    /// trials run in ItemSelector's order (or the file's), TerminateAfterNTrials (above 0) ending
    /// the phase early. With FixedStimDuration the sample shows for StimulusDisplayTime within the
    /// ResponseTimeOutTime window; otherwise for its own duration or until an answer.
    /// DisableResponseDuringStim holds the answers back until the sample's duration has passed.
    /// The durations are seconds.
    /// </summary>
    [PropertyChoiceTitle("Match To Sample Task", "MatchToSampleTask")]
    [PropertyChoiceInfo("Match To Sample Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Match To Sample Task")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DelayDuration", "Delay Duration", 0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0.5, 0, double.MaxValue, "s")]
    [BoolDisplay("FixedStimDuration", "Fixed Stim Duration", true)]
    [BoolDisplay("DisableResponseDuringStim", "Disable Response During Stim", false)]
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
    public class MatchToSampleTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Match To Sample Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("DelayDuration")] public double DelayDuration { get; set; }
        [DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        [DisplayInputField("ResponseTimeOutTime")] public double ResponseTimeOutTime { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
        [DisplayInputField("DisableResponseDuringStim")] public bool DisableResponseDuringStim { get; set; }
        [DisplayInputField("UseDifficultyAlgorithm")] public bool UseDifficultyAlgorithm { get; set; }

        [PropertyGroupTitle("Difficulty Algorithm", "")]
        [AppendSelection(typeof(MatchToSampleStandardAlgorithm))]
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm { get; set; }

        [PropertyGroupTitle("Trial Data Selection", "")]
        [AppendSelection(typeof(Algorithm.ItemSelector.InOrderItemSelector), typeof(Algorithm.ItemSelector.RandomWithoutReplacementItemSelector))]
        public Algorithm.ItemSelector.IItemSelector ItemSelector { get; set; }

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
