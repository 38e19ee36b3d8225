/*
 * Declares the editor form for a simple stimulus-response stage. Each class-level display
 * attribute names a field key with its label, default and allowed range, and the property tagged
 * with the same key through DisplayInputField holds that field's value. A key must therefore be
 * spelled identically in both places, TimeToRepsond included. The selector and time-limit
 * properties are filled from the types their AppendSelection lists, and TaskOnlyChoices supplies
 * the TaskOnly dropdown's entries by name.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.IndexSelector;
using BGC.Parameters;
using Downloadable;
using SimpleStimulusResponse.PART.StageInfoOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.FeedbackOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions;
using SimpleStimulusResponse.Task.Task;
using Stimuli;

namespace SimpleStimulusResponse.PART
{
    /// <summary>
    /// A simple stimulus-response stage: the downloaded task data and the version of it to run,
    /// the phases, timing (seconds), feedback, selectors, the stimulus, answer and feedback
    /// options, the time limit, remedial rules, the log name and the quit button.
    /// </summary>
    [PropertyChoiceTitle("Simple Stimulus Response", "SimpleStimulusResponseTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Simple Stimulus Response")]
    [IntFieldDisplay("VersionToUse", "Version To Use", 0, 0, int.MaxValue)]
    [BoolDisplay("UsePracticeSet", "Use Practice Set", false)]
    [DoubleFieldDisplay("Volume", "Volume", 1, 0, 1)]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "TaskOnlyChoices")]
    [DoubleFieldDisplay("TimeToRepsond", "Time To Respond", 5, 0, double.MaxValue, "s")]
    [BoolDisplay("CanTrialTimeout", "Trials Can Time Out", true)]
    [BoolDisplay("UseFeedback", "Use Feedback", true)]
    [DoubleFieldDisplay("PracticeFeedbackTime", "Practice Feedback Time", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("AssessmentFeedbackTime", "Assessment Feedback Time", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("CueTime", "Cue Time", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseDelay", "Response Delay", 0, 0, double.MaxValue, "s")]
    [IntFieldDisplay("LayoutToUse", "Layout", 0, 0, int.MaxValue)]
    [IntFieldDisplay("RenderMode", "Render Mode", 0, 0, int.MaxValue)]
    [BoolDisplay("Remedial", "Remedial", false)]
    [IntFieldDisplay("MaxIncorrect", "Max Incorrect", 0, 0, int.MaxValue)]
    [BoolDisplay("HideResponseButtonLabel", "Hide Response Button Label", false)]
    [BoolDisplay("TutorialMode", "Tutorial Mode", false)]
    [StringFieldDisplay("LogFileName", "Log File Name", "SimpleStimulusResponse")]
    [BoolDisplay("ShowQuitButton", "Show Quit Button", false)]
    public class SimpleStimulusResponseTaskStageInfo : GeneralBatteryStageInfo
    {
        // The display text and the display name both return the label entered in the StageLabel
        // field, whose default is "Simple Stimulus Response".
        public override string DisplayStageTypeText => "Simple Stimulus Response";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // The archive's own fields are shown inline under the "Task Data" heading rather than as a
        // separate group.
        [DisplayPropertyGroupInline("TaskDataDownloadable", "Task Data")]
        public DownloadableArchive TaskDataDownloadable { get; set; }

        // Defaults to 0 and accepts any non-negative int, per the VersionToUse field attribute.
        [DisplayInputField("VersionToUse")]
        public int VersionToUse { get; set; }

        [DisplayInputField("UsePracticeSet")]
        public bool UsePracticeSet { get; set; }

        // Bounded to 0 through 1, with a default of 1, by its field attribute.
        [DisplayInputField("Volume")]
        public double Volume { get; set; }

        // Set through a dropdown whose entries come from TaskOnlyChoices; the field default is the
        // enum value 0.
        [DisplayInputField("TaskOnlyType")]
        public SimpleStimulusResponseTaskConfig.TaskOnlyType TaskOnlyType { get; set; }

        // Seconds, default 5, any non-negative value.
        [DisplayInputField("TimeToRepsond")]
        public float TimeToRepsond { get; set; }

        [DisplayInputField("CanTrialTimeout")]
        public bool CanTrialTimeout { get; set; }

        [DisplayInputField("UseFeedback")]
        public bool UseFeedback { get; set; }

        // Feedback stays up 1 s by default in practice, and 0.5 s in the assessment (next
        // property).
        [DisplayInputField("PracticeFeedbackTime")]
        public float PracticeFeedbackTime { get; set; }

        [DisplayInputField("AssessmentFeedbackTime")]
        public float AssessmentFeedbackTime { get; set; }

        // Cue time (default 0.5 s) and response delay (default 0 s) are both seconds with no upper
        // bound.
        [DisplayInputField("CueTime")]
        public float CueTime { get; set; }

        [DisplayInputField("ResponseDelay")]
        public float ResponseDelay { get; set; }

        // Layout and render mode are non-negative indices defaulting to 0; only their range is set
        // here.
        [DisplayInputField("LayoutToUse")]
        public int LayoutToUse { get; set; }

        [DisplayInputField("RenderMode")]
        public int RenderMode { get; set; }

        // Remedial is off and MaxIncorrect is 0 by default; MaxIncorrect accepts any non-negative
        // count.
        [DisplayInputField("Remedial")]
        public bool Remedial { get; set; }

        [DisplayInputField("MaxIncorrect")]
        public int MaxIncorrect { get; set; }

        [DisplayInputField("HideResponseButtonLabel")]
        public bool HideResponseButtonLabel { get; set; }

        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        // Defaults to "SimpleStimulusResponse" through its field attribute.
        [DisplayInputField("LogFileName")]
        public string LogFileName { get; set; }

        [DisplayInputField("ShowQuitButton")]
        public bool ShowQuitButton { get; set; }

        // Trial order and asset order are chosen separately, and each offers only the in-order and
        // the random selector.
        [PropertyGroupTitle("Trial Selection")]
        [AppendSelection(typeof(InOrderIndexSelector), typeof(RandomIndexSelector))]
        public IIndexSelector TrialIndexSelector { get; set; }

        [PropertyGroupTitle("Asset Selection")]
        [AppendSelection(typeof(InOrderIndexSelector), typeof(RandomIndexSelector))]
        public IIndexSelector AssetIndexSelector { get; set; }

        // Only the no-limit option is listed, so the editor can only choose to run without a time
        // limit.
        [PropertyGroupTitle("Task Time Constraint")]
        [AppendSelection(typeof(NoTaskTimeConstraintOption))]
        public SimpleStimulusResponseTaskTimeConstraintOptionsBase TaskTimeConstraintOption { get; set; }

        /// <summary>
        /// The options and rules below belong to the task, which is not in this fragment; none is
        /// offered, so they stay unset.
        /// </summary>
        public ISimpleStimulusResponseTerminationControl TerminationControl { get; set; }
        public IAdaptiveDifficultyAlgorithm AdaptiveDifficultyAlgorithm { get; set; }
        public ISimpleStimulusResponseStimulusOptions StimulusOption { get; set; }
        public ISimpleStimulusResponseResponseOptions ResponseOption { get; set; }
        public ISimpleStimulusResponseFeedbackOptions FeedbackOption { get; set; }

        // Builds a new list on each call. Each entry pairs an enum value cast to int with its
        // shown name, so the dropdown stores the numeric value. The method is found by the name
        // given in the TaskOnlyType attribute.
        public static System.Collections.Generic.List<ValueNamePair> TaskOnlyChoices() => new System.Collections.Generic.List<ValueNamePair>
        {
            new ValueNamePair((int)SimpleStimulusResponseTaskConfig.TaskOnlyType.None, "None"),
            new ValueNamePair((int)SimpleStimulusResponseTaskConfig.TaskOnlyType.Practice, "Practice"),
            new ValueNamePair((int)SimpleStimulusResponseTaskConfig.TaskOnlyType.Assessment, "Assessment")
        };
    }
}
