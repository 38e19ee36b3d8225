using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Sums up a Corsi phase's trial results.
    /// </summary>
    public class EFMatCorsiAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatCorsiAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatCorsiTaskTrialResult)taskTrialResult;
            var output = (EFMatCorsiAccumulatorOutput)AccumulatorOutput;

            output.totalTrials++;
            output.totalCorrectPositions += result.numCorrectPositions;
            if (result.timedOut)
            {
                output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                output.totalCorrect++;
                output.span = System.Math.Max(output.span, result.sequence.Count);
            }
            else
            {
                output.totalIncorrect++;
            }
        }
    }
}
