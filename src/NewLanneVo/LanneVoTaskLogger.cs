using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The task's logging hooks: the trial and summary loggers do the writing (called by the task
    /// itself), so the only hook that acts hands each trial output to the accumulator.
    /// </summary>
    public class LanneVoTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public ITaskAccumulator TaskAccumulator { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
        {
            LoggingMeta = loggingMeta;
            return this;
        }

        public void SetupLoggers(double startTime)
        {
        }

        public void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
        }

        public void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
        }

        public void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public void FinalizeLoggers()
        {
        }
    }
}
