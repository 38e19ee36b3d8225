using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using BGC.SequenceType;
using CoreSpan;

namespace Stimuli
{
    /// <summary>
    /// Letter–number sequencing stage, run by the runner in the CoreSpanTask window: the phases
    /// (EnableTutorial builds the tutorial alone; a task-only type builds practice, remedial and
    /// the assessment with no flags read), the custom tutorial, practice and remedial sequences
    /// (comma-separated; empty gives lengths 2, 3 and 2, 2, 3, 3), the practice errors that send the
    /// participant to remedial, the assessment's difficulty algorithm (its difficulty is the
    /// sequence length) and sequence type, the stimulus set key, and the answer and feedback times
    /// (seconds).
    /// </summary>
    [PropertyChoiceTitle("Core Span Task", "CoreSpanTask")]
    [PropertyChoiceInfo("Core Span Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Letter Number Sequencing")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", (int)CoreSpanTaskConfig.TaskOnlyType.False, "GetTaskOnlyTypes")]
    [BoolDisplay("EnableTutorial", "Enable Tutorial (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [StringFieldDisplay("CustomTutorialTrials", "Custom Tutorial Trials", "")]
    [StringFieldDisplay("CustomPracticeTrials", "Custom Practice Trials", "")]
    [StringFieldDisplay("CustomRemedialTrials", "Custom Remedial Trials", "")]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 1, int.MaxValue, "")]
    [StringFieldDisplay("StimulusSetKey", "Stimulus Set Key", "default")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 30, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1, 0, double.MaxValue, "s")]
    public class CoreSpanTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core Span Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("TaskOnlyType")] public CoreSpanTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("CustomTutorialTrials")] public string CustomTutorialTrials { get; set; }
        [DisplayInputField("CustomPracticeTrials")] public string CustomPracticeTrials { get; set; }
        [DisplayInputField("CustomRemedialTrials")] public string CustomRemedialTrials { get; set; }
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        [DisplayInputField("StimulusSetKey")] public string StimulusSetKey { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }

        [PropertyGroupTitle("Difficulty Algorithm", "")]
        [AppendSelection(typeof(CoreSpanStandardAlgorithm), typeof(CoreSpanFixedAlgorithm))]
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm { get; set; }

        [PropertyGroupTitle("Sequences", "")]
        [AppendSelection(typeof(NoPredeterminedSequences), typeof(CustomCoreSpanSequences))]
        public ISequencesType SequenceType { get; set; }

        public static List<ValueNamePair> GetTaskOnlyTypes()
        {
            return new List<ValueNamePair>
            {
                new ValueNamePair((int)CoreSpanTaskConfig.TaskOnlyType.False, "None"),
                new ValueNamePair((int)CoreSpanTaskConfig.TaskOnlyType.Practice, "Practice"),
                new ValueNamePair((int)CoreSpanTaskConfig.TaskOnlyType.Remedial, "Remedial"),
                new ValueNamePair((int)CoreSpanTaskConfig.TaskOnlyType.Assessment, "Assessment")
            };
        }
    }
}
