using LightJson;
using NewMuri.Core;
using SOM.Core;
using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// Writes the "SOMListeningTrial" log: per trial, the button presses (index and time) and when
    /// the answer started and ended.
    /// </summary>
    public class SOMListeningTaskTrialLogger : SomTaskTrialLogger<SOMListeningTaskItemConfig>
    {
        public SOMListeningTaskTrialLogger(PartLoggingMeta loggingMeta) : base("SOMListeningTrial", loggingMeta)
        {
        }

        protected override void AddResultFields(JsonObject log, ITaskTrialResult taskTrialResult)
        {
            var result = (SOMListeningTaskTrialResult)taskTrialResult;
            var presses = new JsonArray();
            foreach (SomListeningResponseOutput.ButtonPress press in result.buttonPresses)
            {
                presses.Add(new JsonObject { { "Button", press.buttonIndex }, { "Time", press.time } });
            }
            log.Add("ButtonPresses", presses);
            log.Add("StartTime", result.startTime);
            log.Add("EndTime", result.endTime);
        }
    }
}
