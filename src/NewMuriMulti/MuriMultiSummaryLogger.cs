/*
 * Sums up one phase as a single battery-log JSON entry: the accumulator's trial counts, the phase
 * name, the script parameters, and the start and end times.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Writes a phase's counts to the battery log when the phase ends.
    /// </summary>
    public class MuriMultiSummaryLogger : EFMatSummaryLogger
    {
        /// <summary>
        /// Set by the task's SetupLoggers to its Phase, e.g. "Practice2".
        /// </summary>
        public string phase;

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as MuriMultiAccumulatorOutput;
            // EndTime is stamped here, so it marks when the phase's loggers were finalized.
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "Phase", phase },
                { "TotalTrials", output.totalTrials },
                { "NumCorrect", output.totalCorrect },
                { "NumIncorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
