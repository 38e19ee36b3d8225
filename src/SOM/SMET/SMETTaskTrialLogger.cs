using BGC.Utility;
using LightJson;
using NewMuri.Core;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Writes one general log per task, holding setup, start, one entry per trial, aborts and end.
    /// </summary>
    public sealed class SMETTaskTrialLogger : GeneralTaskTrialLogger
    {
        GeneralPartLog trialLog;
        PartLoggingMeta loggingMeta;
        /// <summary>
        /// Assigned by the task before each AddResults call; BeginTrialLogger reads it, so it must
        /// be set before the first result.
        /// </summary>
        public SMETTaskItemConfigurator ItemConfigurator;


        public SMETTaskTrialLogger(NewMuri.Core.PartLoggingMeta loggingMeta)
        {
            this.loggingMeta = loggingMeta;
        }

        /// <summary>
        /// Called lazily so the log is created only once a trial result or abort arrives, and the
        /// setup entry comes first.
        /// </summary>
        void BeginTrialLogger()
        {
            //Create a log
            trialLog = LogManager.CreateGeneralLog("SMETTrial", loggingMeta.serializedBatteryStageInfo, loggingMeta.serializedScriptingContext, null, false);

            //Log this trial's setup
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Setup" },
                { "Setup", ItemConfigurator.GetTrialsSetupLogObject() }
            });

            //Log trial start time
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            });
        }

        /// <summary>
        /// Trial details come from the configurator's current trial, so this must run before the
        /// configurator advances.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            //Start the trial log if it hasn't been started yet
            if (trialLog == null)
                BeginTrialLogger();

            //Cast the data we're passed to the SMETTaskTrialResult type
            SMETTaskTrialResult result = (SMETTaskTrialResult)taskTrialResult;

            //Assemble the summary log JSON object
            JsonObject log = new JsonObject
            {
                { "Event",                  "Trial" },
                { "Trial",                  ItemConfigurator.CurrentTrial.SerializeToLogObject() },
                { "SelectedSame",           result.selectedSame },
                { "IsCorrect",              result.isCorrect },
                { "TimedOut",               result.timedOut },
                { "ResponseStartTime",      result.responseStartTime },
                { "ResponseTime",           result.responseTime },
                { "RawReactionTime",        result.rawReactionTime },
                { "AdjustedReactionTime",   result.adjustedReactionTime },
            };

            //Log what happened in this trial
            trialLog.LogJsonObject(log);
        }

        /// <summary>
        /// An abort can arrive before any result, so it may be the call that creates the log.
        /// </summary>
        public override void AddAbortRequest(AbortRequest request)
        {
            //Start the trial log if it hasn't been started yet
            if (trialLog == null)
                BeginTrialLogger();

            //Log that the task or trial was aborted, and where and why it happened
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Abort" },
                { "Type", request.requestType.ToString() },
                { "Reason", request.reason },
                { "Time", Epoch.Time }
            });
        }

        /// <summary>
        /// Throws if neither AddResults nor AddAbortRequest ran first, since the log is only
        /// created there.
        /// </summary>
        public void EndTrialLogger()
        {
            //Log trial end time
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "End" },
                { "Time", Epoch.Time }
            });
        }
    }
}
