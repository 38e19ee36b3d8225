using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Writes the phase's summary (trial, correct, incorrect and no-response counts, the highest
    /// difficulty, start and end time) to the battery log under logName ("Chegss").
    /// </summary>
    public class ChegssSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as ChegssAccumulatorOutput ?? new ChegssAccumulatorOutput();
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "NumCorrect", output.totalCorrect },
                { "NumIncorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "MaxDifficulty", output.maxDifficulty },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
