using BGC.Utility;
using LightJson;
using NewMuri.Core;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Writes one general log per run of a MART or Listening task: the setup and start once the
    /// first result or abort comes, one entry per trial (its definition and the task's result
    /// fields), aborts, and the end.
    /// </summary>
    public abstract class SomTaskTrialLogger<TItem> : GeneralTaskTrialLogger where TItem : SomTaskItemConfig, new()
    {
        private readonly string logName;
        private readonly PartLoggingMeta loggingMeta;
        private GeneralPartLog trialLog;

        /// <summary>
        /// Set by the task before each result; the trial entry reads its current trial.
        /// </summary>
        public SomTaskItemConfigurator<TItem> ItemConfigurator;

        protected SomTaskTrialLogger(string logName, PartLoggingMeta loggingMeta)
        {
            this.logName = logName;
            this.loggingMeta = loggingMeta;
        }

        /// <summary>
        /// The task's own fields of a trial entry.
        /// </summary>
        protected abstract void AddResultFields(JsonObject log, ITaskTrialResult taskTrialResult);

        private void BeginTrialLogger()
        {
            trialLog = LogManager.CreateGeneralLog(logName, loggingMeta.serializedBatteryStageInfo, loggingMeta.serializedScriptingContext, null, false);
            trialLog.LogJsonObject(new JsonObject { { "Event", "Setup" }, { "Setup", ItemConfigurator?.GetTrialsSetupLogObject() } });
            trialLog.LogJsonObject(new JsonObject { { "Event", "Start" }, { "Time", Epoch.Time } });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }
            var result = (GeneralTaskTrialResult)taskTrialResult;
            var log = new JsonObject
            {
                { "Event", "Trial" },
                { "Trial", ItemConfigurator.CurrentTrial.SerializeToLogObject() },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut }
            };
            AddResultFields(log, taskTrialResult);
            trialLog.LogJsonObject(log);
        }

        public override void AddAbortRequest(AbortRequest request)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Abort" },
                { "Type", request.requestType.ToString() },
                { "Reason", request.reason },
                { "Time", Epoch.Time }
            });
        }

        /// <summary>
        /// Logs the end; a run that logged nothing (no trial, no abort) has no log to end.
        /// </summary>
        public void EndTrialLogger()
        {
            trialLog?.LogJsonObject(new JsonObject { { "Event", "End" }, { "Time", Epoch.Time } });
        }
    }
}
