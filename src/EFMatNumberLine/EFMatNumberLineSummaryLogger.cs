using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Writes a number-line phase's summary to the battery log under the phase's log name.
    /// </summary>
    public class EFMatNumberLineSummaryLogger : EFMatSummaryLogger
    {
        public string phase;

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = (EFMatNumberLineAccumulatorOutput)accumulatorOutput;
            int answered = output.totalCorrect + output.totalIncorrect;
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "Phase", phase },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "MeanError", answered > 0 ? output.totalError / answered : -1 },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            });
        }
    }
}
