using System;
using BGC.Utility;
using CoreTP;
using EFMat;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the MURI tasks. Begin first shows the task's instruction screens (Tros), if it has
    /// any, then runs the trials as a GeneralTask. It stamps OldEFMatPresentationTime when the trials
    /// begin (the loggers' start time) and EFMatNonITIPresentationTime when each trial starts after
    /// its inter-trial wait (Epoch milliseconds). The logging steps also call the task logger's
    /// hooks; tasks that log through EFMat loggers read them as TrialLogger and TaskSummaryLogger.
    /// </summary>
    public class CoreTask : GeneralTask
    {
        /// <summary>
        /// The task's own logging hooks, or null.
        /// </summary>
        public ICoreTaskLogger TaskLogger { get; internal set; }

        /// <summary>
        /// The instruction screens shown before the trials, or null for none.
        /// </summary>
        public ICoreTaskTros Tros { get; internal set; }

        public double OldEFMatPresentationTime { get; protected set; }
        public double EFMatNonITIPresentationTime { get; protected set; }

        /// <summary>
        /// The trial logger as an EFMat logger; null if it is none.
        /// </summary>
        public new EFMatTrialLogger TrialLogger => base.TrialLogger as EFMatTrialLogger;

        /// <summary>
        /// The summary logger as an EFMat logger; null if it is none.
        /// </summary>
        public new EFMatSummaryLogger TaskSummaryLogger => base.TaskSummaryLogger as EFMatSummaryLogger;

        public override void Begin(Action<ITask> taskDone)
        {
            if (Tros == null)
            {
                BeginTrials(taskDone);
                return;
            }

            Tros.Begin(() => BeginTrials(taskDone));
        }

        private void BeginTrials(Action<ITask> taskDone)
        {
            OldEFMatPresentationTime = Epoch.Time;
            base.Begin(taskDone);
        }

        protected override void PretrialDone(ITaskTrial trial)
        {
            EFMatNonITIPresentationTime = Epoch.Time;
            base.PretrialDone(trial);
        }

        protected override void SetupLoggers()
        {
            TaskLogger?.SetupLoggers(OldEFMatPresentationTime);
        }

        protected override void LogTrialOutput(ITaskTrialOutput trialOutput)
        {
            base.LogTrialOutput(trialOutput);
            TaskLogger?.LogTrialOutput(trialOutput);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.AddResultsToAccumulator(taskTrialResult, trialOutput);
            TaskLogger?.AddResultsToAccumulator(taskTrialResult, trialOutput);
            TaskLogger?.AddTrialOutputToAccumulator(trialOutput);
        }

        protected override void FinalizeLoggers()
        {
            base.FinalizeLoggers();
            TaskLogger?.FinalizeLoggers();
        }

        /// <summary>
        /// Names the trial and summary logs and gives them the task's start time and, when the
        /// config carries a PartLoggingMeta, the stage info and script context they record.
        /// </summary>
        protected void SetupEFMatLoggers(string trialLogName, string summaryLogName, ICoreTaskLoggingMeta loggingMeta)
        {
            TrialLogger.startTime = OldEFMatPresentationTime;
            TrialLogger.logName = trialLogName;
            TaskSummaryLogger.startTime = OldEFMatPresentationTime;
            TaskSummaryLogger.logName = summaryLogName;

            if (loggingMeta is PartLoggingMeta partLoggingMeta)
            {
                TrialLogger.serializedStageInfo = partLoggingMeta.serializedBatteryStageInfo;
                TrialLogger.serializedScriptContext = partLoggingMeta.serializedScriptingContext;
                TrialLogger.includeFeedbackTimeInReactionTime = partLoggingMeta.includeFeedbackTimeInReactionTime;
                TaskSummaryLogger.serializedScriptContext = partLoggingMeta.serializedScriptingContext;
            }
        }

        /// <summary>
        /// Ends the trial log and writes the summary; a task that ran no trial opened no log and has
        /// nothing to sum up, so it writes nothing.
        /// </summary>
        protected void FinalizeEFMatLoggers()
        {
            if (TrialResult == null)
            {
                return;
            }

            TrialLogger.EndTrialLogger();
            TaskSummaryLogger.Finalize(TaskAccumulator.Output());
        }
    }
}
