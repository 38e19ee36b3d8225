using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Writes the task's counts to the battery log, under its log name, when the task ends.
    /// </summary>
    public class DmccStroopSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as DmccStroopAccumulatorOutput;

            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, new JsonObject
            {
                { "Parameters", serializedScriptContext },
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
