using EFMat;
using LightJson;

namespace Mot
{
    /// <summary>
    /// A MOT phase's summary, with the most targets a trial had.
    /// </summary>
    public class MotSummaryLogger : EFMatOutcomeSummaryLogger
    {
        protected override void AddFields(JsonObject summary, EFMatOutcomeAccumulatorOutput output)
        {
            summary.Add("MaxTargets", ((MotAccumulatorOutput)output).maxTargets);
        }
    }
}
