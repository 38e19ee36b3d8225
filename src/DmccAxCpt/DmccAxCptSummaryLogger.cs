/*
 * Writes one summary JSON record to the battery log when the task ends. The record combines the
 * script parameters, the trial counts from DmccAxCptAccumulatorOutput, and the start and end
 * times.
 */
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt {
    public class DmccAxCptSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            
            var output = accumulatorOutput as DmccAxCptAccumulatorOutput;
            
            var log = LogManager.GetBatteryLog();
            
            var body = new LightJson.JsonObject();
            
            body.Add("Parameters", serializedScriptContext);

            // The integer counts are stored as doubles in the JSON body.
            body.Add("TotalTrials", (double)output.totalTrials);
            body.Add("NumCorrect", (double)output.totalCorrect);
            body.Add("NumIncorrect", (double)output.totalIncorrect);
            body.Add("NoResponse", (double)output.totalNoResponse);
            body.Add("StartTime", startTime);
            // EndTime is read at the moment Finalize runs, while StartTime comes from the logger's
            // stored value.
            body.Add("EndTime", Epoch.Time);


            log.LogJsonObject(logName, startTime, body);
        }
    }
}
