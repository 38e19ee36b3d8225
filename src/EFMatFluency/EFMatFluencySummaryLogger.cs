/*
 * Turns a fluency accumulator output into one battery-log JSON entry: the run's parameters, the
 * counts, accuracy, mean right reaction time, right answers per operation, and the start and end
 * epoch times.
 */
using System.Linq;
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Writes a fluency phase's summary to the battery log under the phase's log name; a phase
    /// that ran no trial writes nothing.
    /// </summary>
    public class EFMatFluencySummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // Any other output type, or null, logs nothing.
            if (!(accumulatorOutput is EFMatFluencyAccumulatorOutput output))
            {
                return;
            }

            var byOperation = new JsonObject();
            // Sorted by symbol so every log lists the operations in the same order, whatever order
            // the trials came in.
            foreach (var pair in output.correctByOperation.OrderBy(p => p.Key))
            {
                byOperation.Add(pair.Key, pair.Value);
            }

            // EndTime is taken at the moment of finalizing.
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "Accuracy", output.accuracy },
                { "MeanCorrectReactionTime", output.meanCorrectReactionTime },
                { "CorrectByOperation", byOperation },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
