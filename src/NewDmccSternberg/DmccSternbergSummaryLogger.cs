using EFMat;
using LightJson;
using TaskPattern;
using BGC.Utility;

namespace NewDmccSternberg
{
    /// <summary>
    /// Writes a single summary JSON object to the battery log when the run ends.
    /// </summary>
    public class DmccSternbergSummaryLogger : EFMatSummaryLogger
    {
        //called by task system when battery is complete
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as DmccSternbergAccumulatorOutput;

            //grab a reference to general battery log
            var log = LogManager.GetBatteryLog();
            var jsonData = new JsonObject();

            //write out JSON formatted stuff here
            jsonData.Add("Parameters", serializedScriptContext);
            jsonData.Add("TotalTrials", output.totalTrials);
            jsonData.Add("NumCorrect", output.totalCorrect);
            jsonData.Add("NumIncorrect", output.totalIncorrect);
            jsonData.Add("NoResponse", output.totalNoResponse);
            jsonData.Add("StartTime", startTime);
            // EndTime is read when this runs, so it reflects when finalizing happens, not the last
            // response.
            jsonData.Add("EndTime", Epoch.Time);

            //commit json data to general log
            log.LogJsonObject(logName, startTime, jsonData);
        }
    }
}
