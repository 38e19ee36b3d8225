/*
 * Logger hub that holds trial, summary and accumulator references plus logging metadata. Only
 * SetLoggingMeta and AddTrialOutputToAccumulator do anything; the other hooks are empty virtual
 * methods that do nothing unless a subclass overrides them.
 */
using NewDmccCuedTaskSwitching;
namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskLogger : NewMuri.Core.ICoreTaskLogger
    {
        public TaskPattern.ITaskTrialLogger TrialLogger { get; set; }
        public TaskPattern.ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public TaskPattern.ITaskAccumulator TaskAccumulator { get; set; }
        public NewMuri.Core.ICoreTaskLoggingMeta LoggingMeta { get; set; }

        public NewMuri.Core.ICoreTaskLogger SetLoggingMeta(NewMuri.Core.ICoreTaskLoggingMeta loggingMeta)
        {
            // Returns this so the call can be chained after construction.
            LoggingMeta = loggingMeta;
            return this;
        }

        public virtual void SetupLoggers(double startTime)
        {
            
        }

        public virtual void LogTrialOutput(TaskPattern.ITaskTrialOutput trialOutput)
        {
            
        }

        public virtual void AddResultsToAccumulator(TaskPattern.ITaskTrialResult taskTrialResult, TaskPattern.ITaskTrialOutput trialOutput)
        {
            
        }

        public virtual void AddTrialOutputToAccumulator(TaskPattern.ITaskTrialOutput trialOutput)
        {
            // With no accumulator assigned, the call does nothing instead of throwing.
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers()
        {
            
        }
    }
}
