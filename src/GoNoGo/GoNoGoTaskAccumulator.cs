/*
 * Tallies Go/No-Go trial results into running counts, then works out summary accuracy and hit
 * reaction-time statistics when asked. Each AddResults call creates the output on first use and
 * lets DoAddResults update the collectible and navigation counts. It then stores the response time
 * of correct collectible trials that have a positive time. Output reads that shared state to fill
 * in accuracy, median and mean. If no result was ever added, Output returns null.
 */
using System.Collections.Generic;
using _Tasks._EFMat.Shared.GTP;
using TaskPattern;
using UnityEngine;

namespace GoNoGo {
    public class GoNoGoTaskAccumulator : GeneralTaskAccumulator {
        protected GoNoGoTaskAccumulatorOutput otpt;
        /// <summary>
        /// Created together with otpt on the first AddResults. The median calculation sorts this
        /// list in place, so its order after Output is ascending.
        /// </summary>
        protected List<double> hitResponseTimesMS;

        /// <summary>
        /// The base counts are updated first, then hit times are gathered; only hits (correct
        /// collectible trials with a positive response time) count toward reaction time.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            otpt ??= new GoNoGoTaskAccumulatorOutput();
            DoAddResults(taskTrialResult, trialOutput);

            GoNoGoTaskTrialResult trialResult = taskTrialResult as GoNoGoTaskTrialResult;

            hitResponseTimesMS ??= new List<double>();
            if (trialResult.EvaluatorOutput.HasCollectibleResponse && trialResult.EvaluatorOutput.CollectibleCorrect && trialResult.EvaluatorOutput.ResponseTimeMS > 0) {
                hitResponseTimesMS.Add(trialResult.EvaluatorOutput.ResponseTimeMS);
            }
        }

        protected virtual void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            GoNoGoTaskTrialResult trialResult = GtpHelper.CastToConcreteType<GoNoGoTaskTrialResult>(taskTrialResult);
            GoNoGoTaskTrialEvaluatorOutput evaluatorOutput = trialResult.EvaluatorOutput;

            if (evaluatorOutput.HasCollectibleResponse) {
                otpt.TotalCollectibleTrials += 1;
                otpt.TotalCorrectCollectibles += evaluatorOutput.CollectibleCorrect ? 1 : 0;
                otpt.TotalIncorrectCollectibles += evaluatorOutput.CollectibleCorrect ? 0 : 1;

                // Each collectible trial lands in exactly one of four cells, decided by two flags.
                // Correct and not timed out is a hit; incorrect and not timed out is a false
                // alarm; incorrect and timed out is a miss; correct and timed out is a correct
                // rejection.
                otpt.TotalHits += evaluatorOutput.CollectibleCorrect && !trialResult.timedOut ? 1 : 0;
                otpt.TotalFalseAlarms += !evaluatorOutput.CollectibleCorrect && !trialResult.timedOut ? 1 : 0;
                otpt.TotalMisses += !evaluatorOutput.CollectibleCorrect && trialResult.timedOut ? 1 : 0;
                otpt.TotalCorrectRejections += evaluatorOutput.CollectibleCorrect && trialResult.timedOut ? 1 : 0;
            }

            // Navigation counts are kept apart from collectible counts, and one trial can add to
            // both.
            if (evaluatorOutput.HasNavResponse) {
                otpt.TotalNavTrials += 1;
                otpt.TotalCorrectNavs += trialResult.EvaluatorOutput.NavCorrect ? 1 : 0;
                otpt.TotalIncorrectNavs += trialResult.EvaluatorOutput.NavCorrect ? 0 : 1;
            }
        }

        public override ITaskAccumulatorOutput Output() {
            if (otpt != null) {
                otpt.TotalAccuracy = CalculateTotalAccuracy();
                // The list is filled in the same AddResults call that creates otpt, so it is
                // normally present whenever otpt is.
                if (hitResponseTimesMS != null) {
                    otpt.MedianHitResponseTimesMS = CalculateMedianResponseTime(hitResponseTimesMS);
                    otpt.AverageHitResponseTimeMS = CalculateAverageResponseTime();
                }
            }

            return otpt;
        }

        private double CalculateTotalAccuracy() {
            // Correct collectibles already hold the correct rejections, e.g. 6 correct (2 of them
            // rejections) over 10 trials gives 0.6. It returns 0 when there are no trials.
            return otpt.TotalCollectibleTrials <= 0 ? 0 : (double)otpt.TotalCorrectCollectibles / otpt.TotalCollectibleTrials;
        }

        /// <summary>
        /// Returns -1 when there are no hits. The emptiness test reads hitResponseTimesMS, while
        /// the sort and lookup use the argument. For example, [300, 100, 200] sorts to [100, 200,
        /// 300] and gives 200. [100, 200, 300, 400] gives (200 + 300) / 2 = 250.
        /// </summary>
        protected double CalculateMedianResponseTime(List<double> responseTimes) {
            if (hitResponseTimesMS.Count == 0)
                return -1;

            responseTimes.Sort();

            if (responseTimes.Count % 2 == 1) {
                return responseTimes[responseTimes.Count / 2];
            }
            else {
                return (responseTimes[(responseTimes.Count / 2) - 1] + responseTimes[responseTimes.Count / 2]) / 2.0;
            }
        }

        /// <summary>
        /// Returns -1 when the list is empty. Otherwise it averages only the positive times; for
        /// example, 200 and 400 give 300.
        /// </summary>
        protected double CalculateAverageResponseTime() {
            if (hitResponseTimesMS.Count == 0)
                return -1;

            double averageResponse = 0f;
            int numResponses = 0;

            foreach (var t in hitResponseTimesMS) {
                if (t > 0) {
                    numResponses++;
                    averageResponse += t;
                }
            }

            // The sum is cast to float before the division, so the mean carries float precision.
            return (float)averageResponse / numResponses;
        }
    }

    /// <summary>
    /// The integer counts are written by the accumulator as results arrive. The three double fields
    /// are set only when Output is called.
    /// </summary>
    public class GoNoGoTaskAccumulatorOutput : ITaskAccumulatorOutput {
        public int TotalCorrectCollectibles { get; set; }
        public int TotalIncorrectCollectibles { get; set; }
        public int TotalCollectibleTrials { get; set; }
        public int TotalCorrectNavs { get; set; }
        public int TotalIncorrectNavs { get; set; }
        public int TotalNavTrials { get; set; }
        public int TotalHits { get; set; }
        public int TotalMisses { get; set; }
        public int TotalFalseAlarms { get; set; }
        public int TotalCorrectRejections { get; set; }
        public double TotalAccuracy { get; set; }
        public double MedianHitResponseTimesMS { get; set; }
        public double AverageHitResponseTimeMS { get; set; }
    }
}
