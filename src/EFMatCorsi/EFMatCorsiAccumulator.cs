/*
 * Adds each Corsi trial to the base outcome counts, then sums correct positions over every trial
 * and raises the span to the trial's sequence length only when the trial is correct and not timed
 * out; correct lengths 3 and 5 and a wrong 6 give span 5.
 */
using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Sums up a Corsi phase's trial results.
    /// </summary>
    public class EFMatCorsiAccumulator : EFMatOutcomeAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatCorsiAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.DoAddResults(taskTrialResult, trialOutput);
            var result = (EFMatCorsiTaskTrialResult)taskTrialResult;
            var output = (EFMatCorsiAccumulatorOutput)AccumulatorOutput;

            output.totalCorrectPositions += result.numCorrectPositions;
            if (!result.timedOut && result.isCorrect)
            {
                output.span = System.Math.Max(output.span, result.sequence.Count);
            }
        }
    }
}
