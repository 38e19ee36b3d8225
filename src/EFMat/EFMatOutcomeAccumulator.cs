/*
 * Tallies each trial of a phase into one of three outcome counts on an outcome output object,
 * alongside a running trial total.
 */
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Sums up a phase's trials by outcome: right, wrong or unanswered (timed out).
    /// </summary>
    public class EFMatOutcomeAccumulator : EFMatAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatOutcomeAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (GeneralTaskTrialResult)taskTrialResult;
            var output = (EFMatOutcomeAccumulatorOutput)AccumulatorOutput;
            output.totalTrials++;
            // Timeout is checked first, so a timed-out trial counts only as no response, whatever
            // isCorrect holds; each trial adds to exactly one outcome count.
            if (result.timedOut) output.totalNoResponse++;
            else if (result.isCorrect) output.totalCorrect++;
            else output.totalIncorrect++;
        }
    }
}
