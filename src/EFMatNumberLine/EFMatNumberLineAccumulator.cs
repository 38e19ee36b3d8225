using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Sums up a number-line phase's trial results.
    /// </summary>
    public class EFMatNumberLineAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatNumberLineAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatNumberLineTaskTrialResult)taskTrialResult;
            var output = (EFMatNumberLineAccumulatorOutput)AccumulatorOutput;
            output.totalTrials++;
            if (result.timedOut) output.totalNoResponse++;
            else if (result.isCorrect) output.totalCorrect++;
            else output.totalIncorrect++;
            output.totalError += result.timedOut ? 0 : result.error;
        }
    }
}
