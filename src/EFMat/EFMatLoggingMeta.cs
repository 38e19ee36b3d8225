using LightJson;

namespace EFMat
{
    /// <summary>
    /// The logging meta an EFMat-style stage hands to its task: the stage info and script context,
    /// serialized when the stage starts.
    /// </summary>
    public class EFMatLoggingMeta
    {
        public JsonObject serializedBatteryStageInfo;
        public JsonObject serializedScriptingContext;
    }
}
