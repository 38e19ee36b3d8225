using LightJson;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Base of the summary loggers that write a task's summary to the battery log when it ends. The
    /// task sets the log name, its start time (Epoch milliseconds) and the serialized script context
    /// before the first trial; subclasses write the accumulator's output in Finalize.
    /// </summary>
    public class EFMatSummaryLogger : GeneralTaskSummaryLogger
    {
        public string logName;
        public double startTime;
        public JsonObject serializedScriptContext;
    }
}
