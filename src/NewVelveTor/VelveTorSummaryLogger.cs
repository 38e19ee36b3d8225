using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Writes the phase's summary (trial, correct, incorrect and no-response counts, start and end
    /// time) to the battery log under logName when the phase ends. A phase that ran no trial
    /// writes zero counts.
    /// </summary>
    public class VelveTorSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as VelveTorAccumulatorOutput ?? new VelveTorAccumulatorOutput();
            var jsonData = new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "TotalTrials", output.totalTrials },
                { "NumCorrect", output.totalCorrect },
                { "NumIncorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            };
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, jsonData);
        }
    }
}
