using EFMat;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Sums up a PASAT phase's trial results.
    /// </summary>
    public class EFMatPasatAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatPasatAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (GeneralTaskTrialResult)taskTrialResult;
            var output = (EFMatPasatAccumulatorOutput)AccumulatorOutput;
            output.totalTrials++;
            if (result.timedOut) output.totalNoResponse++;
            else if (result.isCorrect) output.totalCorrect++;
            else output.totalIncorrect++;
        }
    }
}
