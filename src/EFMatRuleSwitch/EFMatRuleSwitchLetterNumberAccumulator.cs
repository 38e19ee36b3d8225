/*
 * Keeps running tallies of a rule-switch phase in its output object. Each trial adds to the
 * totals, to exactly one of the letter or number buckets, and to exactly one of the switch or
 * non-switch buckets. Accuracy and mean reaction time for each touched bucket are recomputed after
 * every trial, so the output is current at any point.
 */
using EFMat;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Sums up a rule-switch phase's trials by letter and number, switch and non-switch, and in
    /// total.
    /// </summary>
    public class EFMatRuleSwitchLetterNumberAccumulator : EFMatAccumulator
    {
        /// <summary>
        /// Running sums of hit reaction times for each bucket; the output keeps only the means
        /// derived from them.
        /// </summary>
        private double _letterRt, _numberRt, _switchRt, _nonSwitchRt, _totalRt;

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatRuleSwitchLetterNumberAccumulatorOutput();
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (EFMatRuleSwitchTaskTrialResult)taskTrialResult;
            var o = (EFMatRuleSwitchLetterNumberAccumulatorOutput)AccumulatorOutput;
            // Only correct trials add time (response minus presentation). Misses and no-responses
            // add 0, and they are also left out of the mean's divisor, which counts hits.
            double rt = result.isCorrect ? result.responseTime - result.presentationTime : 0;
            // A wrong answer that did not time out is a miss, and a timed-out trial is a
            // no-response.
            int hit = result.isCorrect ? 1 : 0, miss = !result.isCorrect && !result.timedOut ? 1 : 0, none = result.timedOut ? 1 : 0;

            // totalTrials is counted on its own, apart from the correct, incorrect and no-response
            // sums.
            o.totalTrials++;
            Add(ref o.totalCorrect, ref o.totalIncorrect, ref o.totalNoResponse, ref _totalRt, out o.totalHitAccuracy, out o.totalHitAverageReactionTime);
            if (result.trialType == EFMatCongruencyDatasetItem.LetterNumTrialType.Letter)
                Add(ref o.totalLetterHits, ref o.totalLetterMisses, ref o.totalLetterNoResponses, ref _letterRt, out o.totalLetterHitAccuracy, out o.totalLetterHitAverageReactionTime);
            else
                Add(ref o.totalNumberHits, ref o.totalNumberMisses, ref o.totalNumberNoResponses, ref _numberRt, out o.totalNumberHitAccuracy, out o.totalNumberHitAverageReactionTime);
            if (result.isSwitchTrial)
                Add(ref o.totalSwitchHits, ref o.totalSwitchMisses, ref o.totalSwitchNoResponses, ref _switchRt, out o.totalSwitchHitAccuracy, out o.totalSwitchHitAverageReactionTime);
            else
                Add(ref o.totalNonSwitchHits, ref o.totalNonSwitchMisses, ref o.totalNonSwitchNoResponses, ref _nonSwitchRt, out o.totalNonSwitchHitAccuracy, out o.totalNonSwitchHitAverageReactionTime);

            void Add(ref int hits, ref int misses, ref int noResponses, ref double rtSum, out double accuracy, out double meanRt)
            {
                hits += hit;
                misses += miss;
                noResponses += none;
                rtSum += rt;
                // Example: 3 hits, 1 miss and 1 no-response give accuracy 3/5 = 0.6, and hit times
                // of 400, 500 and 600 ms give a mean of 1500/3 = 500.
                int trials = hits + misses + noResponses;
                accuracy = trials > 0 ? (double)hits / trials : 0;
                meanRt = hits > 0 ? rtSum / hits : 0;
            }
        }
    }
}
