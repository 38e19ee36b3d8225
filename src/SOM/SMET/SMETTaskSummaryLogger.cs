using BGC.Utility;
using LightJson;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Writes one summary record per task run to the battery log, keyed by the time this logger was
    /// created.
    /// </summary>
    public class SMETTaskSummaryLogger : GeneralTaskSummaryLogger
    {
        GeneralTaskSummaryLogger summaryLog;
        NewMuri.Core.PartLoggingMeta loggingMeta;
        double startTime;

        public SMETTaskSummaryLogger(NewMuri.Core.PartLoggingMeta loggingMeta)
        {
            this.loggingMeta = loggingMeta;
            // The summary is stamped with construction time, not finish time.
            this.startTime = Epoch.Time;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            //Do nothing if passed a null accumulatorOutput
            if (accumulatorOutput == null)
                return;

            //Cast the data we're passed to the SMETTaskAccumulatorOutput type
            SMETTaskAccumulatorOutput summary = (SMETTaskAccumulatorOutput)accumulatorOutput;

            //Calculate averages for reaction times
            double averageRawReactionTime = 0;
            double averageAdjustedReactionTime = 0;
            // Averages divide by answered trials only, e.g. 10 trials with 2 timeouts and a raw
            // total of 8.0 gives 1.0.
            int responsesCount = summary.numTrials - summary.numTimedOut;
            // With every trial timed out, both averages stay 0 rather than dividing by zero.
            if (responsesCount > 0)
            {
                averageRawReactionTime = summary.totalRawReactionTime / responsesCount;
                averageAdjustedReactionTime = summary.totalAdjustedReactionTime / responsesCount;
            }

            //Assemble the summary log JSON object
            JsonObject log = new JsonObject
            {
                { "Parameters",             loggingMeta.serializedScriptingContext },
                { "NumTrials",              summary.numTrials },
                { "NumCorrectTrials",       summary.numCorrectTrials },
                { "NumIncorrectTrials",     summary.numIncorrectTrials },
                { "NumTimedOut",            summary.numTimedOut },
                { "AverageRawReactionTime", averageRawReactionTime },
                { "AverageAdjustedReactionTime", averageAdjustedReactionTime }
            };

            //Get a log file to save our data to, and save the summary object to it
            LogManager.GetBatteryLog().LogJsonObject("SMETSummary", startTime, log);
        }
    }
}
