/*
 * Called once when a round ends, after its trials have been accumulated. It writes one JSON object
 * that holds the round's serialized parameters, its trial counts, accuracy, mean correct reaction
 * time and shortest correct duration, with start and end times.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Writes a UFOV round's summary to the battery log under the round's log name.
    /// </summary>
    public class UfovSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // The hard cast throws if the round's accumulator produced anything other than UFOV
            // output.
            var output = (UfovAccumulatorOutput)accumulatorOutput;
            // EndTime is the moment Finalize runs, so the span from StartTime covers the whole
            // round, including feedback and instruction screens.
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "Accuracy", output.accuracy },
                { "MeanCorrectReactionTime", output.meanCorrectReactionTime },
                { "ShortestCorrectDurationMs", output.shortestCorrectDurationMs },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
