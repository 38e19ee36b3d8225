/*
 * Keeps a fluency phase's running summary. Each right, not timed-out answer adds its reaction time
 * to a private sum and one to its operation's count, and accuracy and the mean are recomputed from
 * the totals after every trial.
 */
using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Sums up a fluency phase's trials; the task hands over the item configurator before each
    /// trial's results.
    /// </summary>
    public class EFMatFluencyAccumulator : EFMatOutcomeAccumulator
    {
        /// <summary>
        /// Only read for the current item's operation symbol; while it is null, the result's own
        /// symbol is used.
        /// </summary>
        private EFMatFluencyItemConfigurator _itemConfigurator;
        private double _correctReactionTimeSum;

        public void SetTrialData(EFMatFluencyItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatFluencyAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.DoAddResults(taskTrialResult, trialOutput);
            var result = (EFMatFluencyTaskTrialResult)taskTrialResult;
            var output = (EFMatFluencyAccumulatorOutput)AccumulatorOutput;

            if (!result.timedOut && result.isCorrect)
            {
                _correctReactionTimeSum += result.reactionTime;
                string operation = _itemConfigurator?.Trial?.operationSymbol ?? result.operationSymbol;
                output.correctByOperation[operation] = output.correctByOperation.GetValueOrDefault(operation) + 1;
            }

            // With 3 right answers out of 4 trials, this is 0.75.
            output.accuracy = (double)output.totalCorrect / output.totalTrials;
            // With 3 right answers whose times sum to 1500 ms, the mean is 500; with no right
            // answers it stays -1.
            output.meanCorrectReactionTime = output.totalCorrect > 0 ? _correctReactionTimeSum / output.totalCorrect : -1;
        }
    }
}
