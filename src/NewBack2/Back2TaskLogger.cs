/*
 * Task logger whose only active hooks are SetLoggingMeta and AddTrialOutputToAccumulator.
 * SetLoggingMeta stores the meta and returns the logger for chaining, and
 * AddTrialOutputToAccumulator forwards trial output to TaskAccumulator. The setup, per-trial
 * logging, result accumulation and finalize methods have empty bodies and are virtual, so
 * subclasses can override them.
 */
using EFMat;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2TaskLogger : ICoreTaskLogger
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
            // Does nothing while no accumulator is assigned.
            TaskAccumulator?.AddTrialOutput(trialOutput);
        }

        public virtual void FinalizeLoggers()
        {

        }
    }
}
