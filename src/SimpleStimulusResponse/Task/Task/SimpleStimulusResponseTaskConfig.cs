using Algorithm.IndexSelector;
using SimpleStimulusResponse.PART.StageInfoOptions.FeedbackOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using SimpleStimulusResponse.Task.DataSource.Parsing;
using SimpleStimulusResponse.Task.Logging;
using SimpleStimulusResponse.Task.Timing;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Task
{
    /// <summary>
    /// Everything a simple stimulus-response task runs with: the phase it runs alone, timing,
    /// loggers, the practice set, layout, the data's logging and feedback settings, the trial and
    /// asset selectors, the stimulus, answer and feedback options, remedial rules and the log name.
    /// </summary>
    public class SimpleStimulusResponseTaskConfig : ITaskConfig
    {
        /// <summary>
        /// The one phase a stage runs alone, or None for every enabled phase.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            Assessment
        }

        public TaskOnlyType taskOnlyType;
        public SimpleStimulusResponseTaskTimingConfig TimingConfig;
        public SimpleStimulusResponseEventLogger BeginEventLogger;
        public SimpleStimulusResponseEventLogger TrialEventLogger;
        public SimpleStimulusResponseEventLogger EndEventLogger;
        public SimpleStimulusResponseTaskLoggingMeta LoggingMeta;
        public bool UsePracticeSet;
        public int LayoutToUse;
        public SimpleStimulusResponseLoggingConfig LoggingConfig;
        public SimpleStimulusResponseFeedbackConfig PracticeFeedbackConfig;
        public SimpleStimulusResponseFeedbackConfig AssessmentFeedbackConfig;
        public IIndexSelector TrialIndexSelector;
        public IIndexSelector AssetIndexSelector;
        public ISimpleStimulusResponseStimulusOptions StimulusOptions;
        public ISimpleStimulusResponseResponseOptions ResponseOptions;
        public ISimpleStimulusResponseFeedbackOptions FeedbackOptions;
        public int RenderMode;
        public bool IsRemedial;
        public int MaxIncorrect;
        public bool HideResponseButtonLabel;
        public bool TutorialMode;
        public string LogFileName;
    }
}
