using BGC.Utility;
using LightJson;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Base of the trial loggers that write a task's trials to a general log. The task sets the log
    /// name, its start time (Epoch milliseconds) and the serialized stage info and script context
    /// before the first trial (in SetupLoggers). BeginTrialLogger opens the general log with a Start
    /// row, subclasses write each trial in AddResults through LogTrial (which opens the log first if
    /// it is not open), and EndTrialLogger, which the task calls once when it ends, writes an End row.
    /// </summary>
    public class EFMatTrialLogger : GeneralTaskTrialLogger
    {
        public string logName;
        public double startTime;
        public JsonObject serializedStageInfo;
        public JsonObject serializedScriptContext;

        /// <summary>
        /// When true, a logger takes a trial's response time when it logs the trial rather than at
        /// the response.
        /// </summary>
        public bool includeFeedbackTimeInReactionTime;

        protected GeneralPartLog trialLog;

        public virtual void BeginTrialLogger()
        {
            trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            trialLog.LogJsonObject(StartRow());
        }

        /// <summary>
        /// The log's first row: the Start event and its time.
        /// </summary>
        protected virtual JsonObject StartRow()
        {
            return new JsonObject { { "Event", "Start" }, { "Time", startTime } };
        }

        /// <summary>
        /// Writes a trial's row, opening the log first if it is not open.
        /// </summary>
        protected void LogTrial(JsonObject row)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }
            trialLog.LogJsonObject(row);
        }

        public virtual void EndTrialLogger()
        {
            trialLog?.LogJsonObject(new JsonObject { { "Event", "End" }, { "Time", Epoch.Time } });
        }
    }
}
