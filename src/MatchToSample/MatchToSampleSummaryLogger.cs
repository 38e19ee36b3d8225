using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Writes the phase's summary (trial, correct, incorrect and no-response counts, the highest
    /// level, start and end time) to the battery log under logName ("MatchToSample").
    /// </summary>
    public class MatchToSampleSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as MatchToSampleAccumulatorOutput ?? new MatchToSampleAccumulatorOutput();
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "NumCorrect", output.totalCorrect },
                { "NumIncorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "MaxLevel", output.maxLevel },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
