/*
 * Keeps a number-line phase's outcome tally and adds each answered trial's error to the output's
 * running total; a timed-out trial adds zero, so unanswered trials leave the total unchanged.
 */
using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Sums up a number-line phase's trials by outcome, and the answers' errors.
    /// </summary>
    public class EFMatNumberLineAccumulator : EFMatOutcomeAccumulator
    {
        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatNumberLineAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.DoAddResults(taskTrialResult, trialOutput);
            // Example: errors 3 and 5 with one timeout give a total of 8.
            var result = (EFMatNumberLineTaskTrialResult)taskTrialResult;
            ((EFMatNumberLineAccumulatorOutput)AccumulatorOutput).totalError += result.timedOut ? 0 : result.error;
        }
    }
}
