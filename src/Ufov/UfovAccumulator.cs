/*
 * Adds UFOV figures to the outcome accumulator: correct, non-timed-out trials add their reaction
 * time to a running sum and may lower the shortest correct duration, then accuracy and mean
 * reaction time are worked out again.
 */
using EFMat;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Sums up a UFOV round's trial results.
    /// </summary>
    public class UfovAccumulator : EFMatOutcomeAccumulator
    {
        private double _correctReactionTimeSum;

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new UfovAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.DoAddResults(taskTrialResult, trialOutput);
            var result = (UfovTaskTrialResult)taskTrialResult;
            var output = (UfovAccumulatorOutput)AccumulatorOutput;

            if (!result.timedOut && result.isCorrect)
            {
                _correctReactionTimeSum += result.reactionTime;
                // -1 means none yet, so the first correct trial always sets it; durations 200 then
                // 150 leave 150.
                if (output.shortestCorrectDurationMs < 0 || result.presentationDurationMs < output.shortestCorrectDurationMs)
                {
                    output.shortestCorrectDurationMs = result.presentationDurationMs;
                }
            }

            output.accuracy = (double)output.totalCorrect / output.totalTrials;
            // -1 when no trial was right, so there is no division by zero; a sum of 1200 over 3
            // correct trials gives 400.
            output.meanCorrectReactionTime = output.totalCorrect > 0 ? _correctReactionTimeSum / output.totalCorrect : -1;
        }
    }
}
