using LightJson;

namespace NewMuri.Core
{
    /// <summary>
    /// The logging meta a battery stage hands to its task: the stage info and script context,
    /// serialized when the stage starts, which the task copies onto its trial and summary loggers.
    /// </summary>
    public class PartLoggingMeta : ICoreTaskLoggingMeta
    {
        public JsonObject serializedBatteryStageInfo;
        public JsonObject serializedScriptingContext;

        public bool includeFeedbackTimeInReactionTime = false;
    }
}
