/*
 * Satisfies the task logger interface with virtual hooks that a subclass can fill in. Only
 * AddTrialOutputToAccumulator does any work here: it forwards each trial output to TaskAccumulator
 * when one is set. The other hooks do nothing, so nothing is written unless a subclass overrides
 * them.
 */
namespace MuriHub
{
    using NewMuri.Core;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskLogger</c> is a subclass of <c>ICoreTaskLogger</c>, used in
    /// conjuction with the <c>ICoreTaskLoggingMeta</c> pattern to log elements
    /// of a <c>MuriHubTask</c>.
    /// </summary>
    public class MuriHubTaskLogger : ICoreTaskLogger
    {
        #region ICoreTaskLogger

        public ITaskTrialLogger TrialLogger { get; set;  }
        public ITaskSummaryLogger TaskSummaryLogger { get; set;  }
        public ITaskAccumulator TaskAccumulator { get; set;  }

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        /// <summary>
        /// Returns the logger itself so calls can be chained.
        /// </summary>
        public ICoreTaskLogger SetLoggingMeta(ICoreTaskLoggingMeta loggingMeta)
        {
            LoggingMeta = loggingMeta;
            return this;
        }

        public virtual void SetupLoggers(double startTime)
        {

        }
        public virtual void LogTrialOutput(ITaskTrialOutput trialOutput)
        {

        }
        public virtual void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {

        }
        public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            // With no accumulator assigned, the output is silently dropped.
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers()
        {

        }

        #endregion ICoreTaskLogger
    }
}
