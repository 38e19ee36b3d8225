using BGC.Utility;
using LightJson;
using NewMuri.Core;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Writes the trial counts of a MART or Listening run to the battery log under its log name,
    /// stamped with the time this logger was made.
    /// </summary>
    public class SomTaskSummaryLogger : GeneralTaskSummaryLogger
    {
        private readonly string logName;
        private readonly PartLoggingMeta loggingMeta;
        private readonly double startTime;

        public SomTaskSummaryLogger(string logName, PartLoggingMeta loggingMeta)
        {
            this.logName = logName;
            this.loggingMeta = loggingMeta;
            startTime = Epoch.Time;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            if (!(accumulatorOutput is SomTaskAccumulatorOutput summary))
            {
                return;
            }
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", loggingMeta.serializedScriptingContext },
                { "NumTrials", summary.numTrials },
                { "NumCorrectTrials", summary.numCorrectTrials },
                { "NumIncorrectTrials", summary.numIncorrectTrials },
                { "NumTimedOut", summary.numTimedOut }
            });
        }
    }
}
