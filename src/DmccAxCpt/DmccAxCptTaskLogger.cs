/*
 * Task logger whose setup, trial-logging, result-accumulation and finalization hooks do nothing.
 * Only trial outputs reach the accumulator, through AddTrialOutputToAccumulator, and only when an
 * accumulator has been assigned. All hooks are virtual and can be overridden.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        
        public ITaskAccumulator TaskAccumulator { get; set; }
        
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        
        
        /// <summary>
        /// Returns this so the call can be chained.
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
            // With no accumulator assigned, the null-conditional call makes this a no-op.
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers()
        {
        }
    }
}
