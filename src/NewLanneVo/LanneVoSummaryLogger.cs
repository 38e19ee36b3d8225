using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Writes the block's counts to the battery log when the block ends, under the task's log
    /// name and start time.
    /// </summary>
    public class LanneVoSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as LanneVoAccumulatorOutput;
            if (output == null)
            {
                return;
            }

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
