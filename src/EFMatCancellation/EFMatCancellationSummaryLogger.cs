/*
 * Writes one battery-log entry for each cancellation phase when it is finalized. The entry puts
 * the accumulated totals in named fields next to the run's parameters, the phase label and the
 * phase's start and end times.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Writes a cancellation phase's summary to the battery log under the phase's log name.
    /// </summary>
    public class EFMatCancellationSummaryLogger : EFMatSummaryLogger
    {
        /// <summary>
        /// The task sets this to its block followed by its phase name while setting up the loggers.
        /// </summary>
        public string phase;

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // The cast assumes the cancellation accumulator's output. EndTime is read now, at
            // finalize, while StartTime is the time the task set.
            var output = (EFMatCancellationAccumulatorOutput)accumulatorOutput;
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "Phase", phase },
                { "Rows", output.rows },
                { "Hits", output.hits },
                { "Misses", output.misses },
                { "FalseAlarms", output.falseAlarms },
                { "CorrectRejections", output.correctRejections },
                { "HitAccuracy", output.HitAccuracy },
                { "ConcentrationPerformance", output.ConcentrationPerformance },
                { "TotalPerformance", output.TotalPerformance },
                { "PerfectRows", output.perfectRows },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
