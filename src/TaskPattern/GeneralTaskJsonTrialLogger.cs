using System;
using LightJson;

namespace TaskPattern
{
    /// <summary>
    /// A trial logger writing one general log of its name: Start (Begin), a Trial record per
    /// result (the fields trialRecord gives for it), Abort, and End with the task's summary.
    /// </summary>
    public class GeneralTaskJsonTrialLogger : GeneralTaskTrialLogger
    {
        private readonly string logName;
        private readonly Func<ITaskTrialResult, JsonObject> trialRecord;
        private GeneralPartLog trialLog;

        public GeneralTaskJsonTrialLogger(string logName, Func<ITaskTrialResult, JsonObject> trialRecord)
        {
            this.logName = logName;
            this.trialRecord = trialRecord;
        }

        public void Begin(JsonObject serializedStageInfo, JsonObject serializedScriptContext)
        {
            trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            LogEvent("Start", new JsonObject());
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            LogEvent("Trial", trialRecord(taskTrialResult));
        }

        public override void AddAbortRequest(AbortRequest request)
        {
            LogEvent("Abort", new JsonObject());
        }

        public void End(JsonObject summary)
        {
            LogEvent("End", summary);
        }

        /// <summary>
        /// Writes the fields as the event of that name at the current time.
        /// </summary>
        private void LogEvent(string eventName, JsonObject fields)
        {
            fields["Event"] = eventName;
            fields["Time"] = BGC.Utility.Epoch.Time;
            trialLog?.LogJsonObject(fields);
        }
    }
}
