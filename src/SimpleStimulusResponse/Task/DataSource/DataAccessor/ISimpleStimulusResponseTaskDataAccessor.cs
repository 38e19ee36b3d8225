using System;
using SimpleStimulusResponse.Task.DataSource.Parsing;

namespace SimpleStimulusResponse.Task.DataSource.DataAccessor
{
    /// <summary>
    /// The loaded task data of one version: its header, logging and feedback settings; disposed
    /// when the task ends.
    /// </summary>
    public interface ISimpleStimulusResponseTaskDataAccessor : IDisposable
    {
        SimpleStimulusResponseHeaderInfo HeaderInfo { get; }
        SimpleStimulusResponseLoggingConfig LoggingConfig { get; }
        SimpleStimulusResponseFeedbackConfig PracticeFeedbackConfig { get; }
        SimpleStimulusResponseFeedbackConfig AssessmentFeedbackConfig { get; }
    }
}
