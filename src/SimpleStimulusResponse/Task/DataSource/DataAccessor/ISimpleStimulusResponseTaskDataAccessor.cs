using System;
using System.Collections.Generic;
using SimpleStimulusResponse.Task.AssetSource.AssetPack;
using SimpleStimulusResponse.Task.DataSource.Parsing;

namespace SimpleStimulusResponse.Task.DataSource.DataAccessor
{
    /// <summary>
    /// The loaded task data of one version: its header, logging and feedback settings, its practice
    /// and assessment trials, and the asset packs their ids are looked up in (labels, sounds);
    /// disposed when the task ends.
    /// </summary>
    public interface ISimpleStimulusResponseTaskDataAccessor : IDisposable
    {
        SimpleStimulusResponseHeaderInfo HeaderInfo { get; }
        SimpleStimulusResponseLoggingConfig LoggingConfig { get; }
        SimpleStimulusResponseFeedbackConfig PracticeFeedbackConfig { get; }
        SimpleStimulusResponseFeedbackConfig AssessmentFeedbackConfig { get; }
        List<SimpleStimulusResponseTrialData> PracticeTrials { get; }
        List<SimpleStimulusResponseTrialData> Trials { get; }
        SimpleStimulusResponseAssetPack Labels { get; }
        SimpleStimulusResponseAssetPack Sounds { get; }
    }
}
