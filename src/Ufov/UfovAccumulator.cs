using EFMat;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Sums up a UFOV round's trial results.
    /// </summary>
    public class UfovAccumulator : EFMatAccumulator
    {
        private double _correctReactionTimeSum;

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new UfovAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (UfovTaskTrialResult)taskTrialResult;
            var output = (UfovAccumulatorOutput)AccumulatorOutput;

            output.totalTrials++;
            if (result.timedOut)
            {
                output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                output.totalCorrect++;
                _correctReactionTimeSum += result.reactionTime;
                if (output.shortestCorrectDurationMs < 0 || result.presentationDurationMs < output.shortestCorrectDurationMs)
                {
                    output.shortestCorrectDurationMs = result.presentationDurationMs;
                }
            }
            else
            {
                output.totalIncorrect++;
            }

            output.accuracy = (double)output.totalCorrect / output.totalTrials;
            output.meanCorrectReactionTime = output.totalCorrect > 0 ? _correctReactionTimeSum / output.totalCorrect : -1;
        }
    }
}
