/*
 * Holds the parsed header, settings, trial lists and asset packs as settable properties; the
 * loader fills them in one object initializer and each phase's task reads them through the
 * interface.
 */
using System.Collections.Generic;
using SimpleStimulusResponse.Task.AssetSource.AssetPack;
using SimpleStimulusResponse.Task.DataSource.Parsing;

namespace SimpleStimulusResponse.Task.DataSource.DataAccessor
{
    /// <summary>
    /// The task data the loader has read, held until the task ends.
    /// </summary>
    public class SimpleStimulusResponseTaskDataAccessor : ISimpleStimulusResponseTaskDataAccessor
    {
        public SimpleStimulusResponseHeaderInfo HeaderInfo { get; set; }
        public SimpleStimulusResponseLoggingConfig LoggingConfig { get; set; }
        public SimpleStimulusResponseFeedbackConfig PracticeFeedbackConfig { get; set; }
        public SimpleStimulusResponseFeedbackConfig AssessmentFeedbackConfig { get; set; }
        public List<SimpleStimulusResponseTrialData> PracticeTrials { get; set; }
        public List<SimpleStimulusResponseTrialData> Trials { get; set; }
        public SimpleStimulusResponseAssetPack Labels { get; set; }
        public SimpleStimulusResponseAssetPack Sounds { get; set; }

        public void Dispose()
        {
            // Disposing only drops the trial lists and asset packs. The header, logging and
            // feedback settings stay readable, while Trials, PracticeTrials, Labels and Sounds
            // read as null afterwards.
            PracticeTrials = Trials = null;
            Labels = Sounds = null;
        }
    }
}
