using EFMat;
using LightJson;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line phase's summary, with the answers' mean error (a fraction of the line; -1
    /// without answers).
    /// </summary>
    public class EFMatNumberLineSummaryLogger : EFMatOutcomeSummaryLogger
    {
        protected override void AddFields(JsonObject summary, EFMatOutcomeAccumulatorOutput output)
        {
            int answered = output.totalCorrect + output.totalIncorrect;
            summary.Add("MeanError", answered > 0 ? ((EFMatNumberLineAccumulatorOutput)output).totalError / answered : -1);
        }
    }
}
