using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Writes one battery log entry with the parameters and counts: the probe answers (NumCorrect,
    /// NumIncorrect, NoResponse) and the cue answers (NumCueCorrect, NumCueIncorrect, CueNoResponse).
    /// </summary>
    public class DmccAxCptSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = accumulatorOutput as DmccAxCptAccumulatorOutput;

            var body = new JsonObject();
            body.Add("Parameters", serializedScriptContext);
            body.Add("TotalTrials", output.totalTrials);
            body.Add("NumCorrect", output.totalCorrect);
            body.Add("NumIncorrect", output.totalIncorrect);
            body.Add("NoResponse", output.totalNoResponse);
            body.Add("NumCueCorrect", output.totalCueCorrect);
            body.Add("NumCueIncorrect", output.totalCueIncorrect);
            body.Add("CueNoResponse", output.totalCueNoResponse);
            body.Add("StartTime", startTime);
            // The end time is taken when this runs, not when the last trial finished.
            body.Add("EndTime", Epoch.Time);

            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, body);
        }
    }
}
