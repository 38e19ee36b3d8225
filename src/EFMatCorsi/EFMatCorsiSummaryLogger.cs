/*
 * At phase end, turns the accumulator's totals into one JSON object in the battery log, stamped
 * with the phase's start time and the time of the call.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Writes a Corsi phase's summary to the battery log under the phase's log name.
    /// </summary>
    public class EFMatCorsiSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // The cast throws unless the accumulator output is the Corsi one.
            var output = (EFMatCorsiAccumulatorOutput)accumulatorOutput;
            // EndTime is read when this runs, so it marks when the phase was finalized.
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "Span", output.span },
                { "CorrectPositions", output.totalCorrectPositions },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
