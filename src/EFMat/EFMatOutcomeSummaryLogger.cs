using BGC.Utility;
using LightJson;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Writes a phase's summary to the battery log under its log name: the phase, its trials by
    /// outcome and the accuracy, and what a task adds (AddFields).
    /// </summary>
    public class EFMatOutcomeSummaryLogger : EFMatSummaryLogger
    {
        public string phase;

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var output = (EFMatOutcomeAccumulatorOutput)accumulatorOutput;
            var summary = new JsonObject
            {
                { "Parameters", serializedScriptContext },
                { "Phase", phase },
                { "TotalTrials", output.totalTrials },
                { "Correct", output.totalCorrect },
                { "Incorrect", output.totalIncorrect },
                { "NoResponse", output.totalNoResponse },
                { "Accuracy", (double)output.totalCorrect / output.totalTrials },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            };
            AddFields(summary, output);
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, summary);
        }

        protected virtual void AddFields(JsonObject summary, EFMatOutcomeAccumulatorOutput output)
        {
        }
    }
}
