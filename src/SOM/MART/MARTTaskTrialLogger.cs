using LightJson;
using NewMuri.Core;
using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// Writes the "MARTTrial" log: per trial, the taps (button, instrument, time) and when the taps
    /// could start and when the answer went.
    /// </summary>
    public class MARTTaskTrialLogger : SomTaskTrialLogger<MARTTaskItemConfig>
    {
        public MARTTaskTrialLogger(PartLoggingMeta loggingMeta) : base("MARTTrial", loggingMeta)
        {
        }

        protected override void AddResultFields(JsonObject log, ITaskTrialResult taskTrialResult)
        {
            var result = (MARTTaskTrialResult)taskTrialResult;
            var taps = new JsonArray();
            for (int i = 0; i < result.buttonPresses.Count; i++)
            {
                taps.Add(new JsonObject
                {
                    { "Button", result.buttonPresses[i].buttonIndex },
                    { "Instrument", result.tappedInstruments[i] },
                    { "Time", result.buttonPresses[i].time }
                });
            }
            log.Add("Taps", taps);
            log.Add("StartTime", result.startTime);
            log.Add("EndTime", result.endTime);
        }
    }
}
