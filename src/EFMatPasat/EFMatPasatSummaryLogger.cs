using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Writes a PASAT phase's summary to the battery log under the phase's log name.
    /// </summary>
    public class EFMatPasatSummaryLogger : EFMatSummaryLogger
    {
        public string phase;

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = (EFMatPasatAccumulatorOutput)accumulatorOutput;
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "Phase", phase },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "Accuracy", (double)output.totalCorrect / output.totalTrials },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
