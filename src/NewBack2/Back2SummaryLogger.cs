/*
 * Writes one JSON summary to the battery log when the task ends. The summary holds the script
 * parameters, the four trial counts from Back2AccumulatorOutput, and the start and end times.
 */
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2SummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            Back2AccumulatorOutput output = accumulatorOutput as Back2AccumulatorOutput;
            BatteryLog logger = LogManager.GetBatteryLog();

            JsonObject json = new JsonObject();
            json.Add("Parameters", serializedScriptContext);
            json.Add("TotalTrials", output.totalTrials);
            json.Add("NumCorrect", output.totalCorrect);
            json.Add("NumIncorrect", output.totalIncorrect);
            json.Add("NoResponse", output.totalNoResponse);
            json.Add("StartTime", startTime);
            // The end time is taken at the moment Finalize runs.
            json.Add("EndTime", BGC.Utility.Epoch.Time);

            logger.LogJsonObject(logName, startTime, json);
        }
    }
}
