/*
 * Logger bundle whose setup, trial logging, result accumulation and finalize steps do nothing; its
 * only active step forwards trial outputs to TaskAccumulator when one is set.
 */
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using NewMuri;
using LightJson;

namespace DmccSternberg
{
    public class DmccSternbergTaskLogger : ICoreTaskLogger
    {
        public ITaskTrialLogger TrialLogger { get; set; }
        public ITaskSummaryLogger TaskSummaryLogger { get; set; }
        public ITaskAccumulator TaskAccumulator { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        /// <summary>
        /// Returns itself so the call can be chained.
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

        /// <summary>
        /// With no accumulator assigned, trial outputs are dropped.
        /// </summary>
        public virtual void AddTrialOutputToAccumulator(ITaskTrialOutput trialOutput)
        {
            if (TaskAccumulator != null)
            {
                TaskAccumulator.AddTrialOutput(trialOutput);
            }
        }
        public virtual void FinalizeLoggers()
        {
        }
    }
}
