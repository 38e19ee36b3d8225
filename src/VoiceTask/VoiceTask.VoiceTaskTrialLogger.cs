using System.Linq;
using LightJson;
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Writes Start, one Trial record per result, and End to the "VoiceTrial" log.
    /// </summary>
    public class VoiceTaskTrialLogger : GeneralTaskTrialLogger
    {
        private GeneralPartLog trialLog;

        public void Begin(JsonObject serializedStageInfo, JsonObject serializedScriptContext)
        {
            trialLog = LogManager.CreateGeneralLog("VoiceTrial", serializedStageInfo, serializedScriptContext);
            trialLog.LogJsonObject(new JsonObject { { "Event", "Start" }, { "Time", BGC.Utility.Epoch.Time } });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (VoiceTaskTrialResult)taskTrialResult;
            trialLog?.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Time", BGC.Utility.Epoch.Time },
                { "TrialSet", result.setId },
                { "Stimulus", new JsonArray(result.stimulus.Select(x => (JsonValue)x).ToArray()) },
                { "Responses", new JsonArray(result.responses.Select(x => (JsonValue)x).ToArray()) },
                { "CorrectResponse", result.correctResponse },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "ReactionTime", result.reactionTime },
                { "AlgorithmLevel", result.algorithmLevel }
            });
        }

        public override void AddAbortRequest(AbortRequest request)
        {
            trialLog?.LogJsonObject(new JsonObject { { "Event", "Abort" }, { "Time", BGC.Utility.Epoch.Time } });
        }

        public void End(JsonObject summary)
        {
            summary["Event"] = "End";
            summary["Time"] = BGC.Utility.Epoch.Time;
            trialLog?.LogJsonObject(summary);
        }
    }
}
