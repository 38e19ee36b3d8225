using LightJson;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Base of the trial loggers that write a task's trials to a general log. The task sets the log
    /// name, its start time (Epoch milliseconds) and the serialized stage info and script context
    /// before the first trial (in SetupLoggers). Subclasses open their log in BeginTrialLogger,
    /// write each trial in AddResults and close the run in EndTrialLogger, which the task calls once
    /// when it ends.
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

        public virtual void BeginTrialLogger()
        {
        }

        public virtual void EndTrialLogger()
        {
        }
    }
}
