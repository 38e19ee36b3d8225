using EFMat;
using MuriHub;
using NewMuri.Core;

namespace VelveTor
{
    /// <summary>
    /// The old hub's logger with the log names: the task's trial and summary logs are named
    /// "VelveTor" and start at the task's start time, and record the stage info and script context
    /// of a PartLoggingMeta.
    /// </summary>
    public class VelveTorTaskLogger : MuriHubTaskLogger
    {
        public override void SetupLoggers(double startTime)
        {
            var trialLogger = (EFMatTrialLogger)TrialLogger;
            var summaryLogger = (EFMatSummaryLogger)TaskSummaryLogger;
            trialLogger.logName = summaryLogger.logName = "VelveTor";
            trialLogger.startTime = summaryLogger.startTime = startTime;
            if (LoggingMeta is PartLoggingMeta meta)
            {
                trialLogger.serializedStageInfo = meta.serializedBatteryStageInfo;
                trialLogger.includeFeedbackTimeInReactionTime = meta.includeFeedbackTimeInReactionTime;
                summaryLogger.serializedScriptContext = meta.serializedScriptingContext;
            }
        }
    }
}
