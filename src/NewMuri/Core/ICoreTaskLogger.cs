using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A task's own logging hooks, beside its trial logger, summary logger and accumulator (which the
    /// builder hands to it). The task calls SetupLoggers with its start time (Epoch milliseconds)
    /// before the first trial, the trial and accumulator hooks after each evaluated trial, and
    /// FinalizeLoggers when it ends.
    /// </summary>
    public interface ICoreTaskLogger
    {
        ITaskTrialLogger TrialLogger { get; set; }
        ITaskSummaryLogger TaskSummaryLogger { get; set; }
        ITaskAccumulator TaskAccumulator { get; set; }

        ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta);

        void SetupLoggers(double startTime);

        void LogTrialOutput(ITaskTrialOutput trialOutput);

        void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);

        void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput);

        void FinalizeLoggers();
    }
}
