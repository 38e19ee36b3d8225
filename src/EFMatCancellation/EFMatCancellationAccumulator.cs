/*
 * Supplies the cancellation total object and adds each scored row's counts into it, casting the
 * shared result and output to their cancellation types.
 */
using EFMat;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Sums up a cancellation phase's rows.
    /// </summary>
    public class EFMatCancellationAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatCancellationAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatCancellationTaskTrialResult)taskTrialResult;
            var output = (EFMatCancellationAccumulatorOutput)AccumulatorOutput;
            output.rows++;
            output.hits += result.hits;
            output.misses += result.misses;
            output.falseAlarms += result.falseAlarms;
            output.correctRejections += result.correctRejections;
            // A row counts as perfect only when its result's isCorrect is set, while rows grows by
            // one on every call; two rows with 3 and 1 hits give hits 4.
            output.perfectRows += result.isCorrect ? 1 : 0;
        }
    }
}
