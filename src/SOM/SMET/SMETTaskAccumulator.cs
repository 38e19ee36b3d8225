/*
 * Adds each SMET result into one output object that Output returns, so the totals keep growing
 * with every AddResults.
 */
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Counts the SMET trials and sums the reaction times of the answered ones.
    /// </summary>
    public class SMETTaskAccumulator : GeneralTaskAccumulator
    {
        private readonly SMETTaskAccumulatorOutput output = new SMETTaskAccumulatorOutput();

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (SMETTaskTrialResult)taskTrialResult;
            output.numTrials++;
            if (result.timedOut)
            {
                // Timed-out trials count in numTrials only, with no correctness or reaction time.
                output.numTimedOut++;
                return;
            }
            if (result.isCorrect)
            {
                output.numCorrectTrials++;
            }
            else
            {
                output.numIncorrectTrials++;
            }
            // Only answered trials add times. For three trials, one timed out, with times 0.8 and
            // 1.2, the total is 2.0 over two answers.
            output.totalRawReactionTime += result.rawReactionTime;
            output.totalAdjustedReactionTime += result.adjustedReactionTime;
        }

        public override ITaskAccumulatorOutput Output()
        {
            return output;
        }
    }
}
