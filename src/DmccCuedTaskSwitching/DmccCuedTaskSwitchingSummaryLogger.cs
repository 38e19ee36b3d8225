/*
 * Writes one summary JSON record to the battery log when the run ends, holding the script
 * parameters, the accumulated trial counts, and start and end times.
 */
using EFMat;
using TaskPattern;
using NewMuri.Core;
using LightJson;
using UnityEngine;
using BGC.Utility;
using LightJson.Serialization;
using NewMuri;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingSummaryLogger : EFMatSummaryLogger
    {

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // Counts come from DmccCuedTaskSwitchingAccumulator; timed-out trials appear only
            // under NoResponse, so NumCorrect + NumIncorrect + NoResponse equals TotalTrials.
            DmccCuedTaskSwitchingAccumulatorOutput output = accumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput;

            BatteryLog taskLog = LogManager.GetBatteryLog();
            // StartTime repeats the inherited start time, and EndTime is read from Epoch.Time when
            // this call runs.
            taskLog.LogJsonObject(logName, startTime, new JsonObject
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
