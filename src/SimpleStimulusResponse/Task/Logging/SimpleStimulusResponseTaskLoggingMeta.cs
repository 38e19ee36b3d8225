using LightJson;

namespace SimpleStimulusResponse.Task.Logging
{
    /// <summary>
    /// The stage info and script context, serialized when the stage starts, for the task's logs.
    /// </summary>
    public class SimpleStimulusResponseTaskLoggingMeta
    {
        public JsonObject serializedBatteryStageInfo;
        public JsonObject serializedScriptingContext;
    }
}
