/*
 * Collects trial results into one CoreSpanAccumulatorOutput: overall correct, incorrect and
 * no-response counts, one row per sequence length, the longest sequence lengths, and reaction
 * times of hits. AddResults creates the output object on first use and then updates every counter
 * from a single result. The sequence length is read from the task config's dataset evaluator, so
 * SetTaskConfig must be called before the first result. Output() turns the collected hit times
 * into averages and medians and returns the same object it has been filling. A timed-out trial
 * counts only as no response, and a hit is a correct trial that did not time out.
 */
using System.Linq;
using TaskPattern;
using UnityEngine;
using System.Collections.Generic;
using EFMat;
namespace CoreSpan {
    public class CoreSpanAccumulator : EFMatAccumulator {
        /// <summary>
        /// One entry per hit across all lengths, each being responseSubmitTime minus
        /// presentationTime; Output() averages this list and sorts it in place.
        /// </summary>
        private List<double> totalHitReactionTimesMS = new List<double>();
        /// <summary>
        /// Lengths that already have a row in outputBySequenceLengths, so that each length gets
        /// exactly one row.
        /// </summary>
        private List<int> sequenceLengthsEncounterd = new List<int>();
        private CoreSpanTaskConfig _taskConfig;
        /// <summary>
        /// Cast view of the base output; it is null if AccumulatorOutput holds another type.
        /// </summary>
        private CoreSpanAccumulatorOutput _output => AccumulatorOutput as CoreSpanAccumulatorOutput;
        double totalAbsoluteError, totalAverageDifference;
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            if (AccumulatorOutput == null) {
                AccumulatorOutput = CreateOutputObject();
            }
            DoAddResults(taskTrialResult, trialOutput);
        }
        
        private void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
            var result = taskTrialResult as CoreSpanTaskTrialResult;
            // The length comes from the evaluator's current target, not from the result, so the
            // dataset must still hold the trial that was just evaluated.
            int sequenceLength = _taskConfig.dataset.Evaluator.GetTargetSequence().Length;
            // The first trial always enters here because longestSequenceLengthSeen starts at -1,
            // and a longer length resets the correct count for the new maximum.
            if (sequenceLength > _output.longestSequenceLengthSeen) {
                _output.correctCountAtLongestSeen = 0;
                _output.longestSequenceLengthSeen = sequenceLength;
            }
            // longestCorrectSequence moves up only once a trial at the current maximum is correct.
            // For example, length 3 correct and then length 4 wrong leaves it at 3 while
            // longestSequenceLengthSeen becomes 4.
            if (sequenceLength == _output.longestSequenceLengthSeen) {
                _output.correctCountAtLongestSeen += !result.timedOut ? (result.isCorrect ? 1 : 0) : 0;
                if (_output.correctCountAtLongestSeen > 0) {
                    _output.longestCorrectSequence = _output.longestSequenceLengthSeen;
                }
            }
            if (!sequenceLengthsEncounterd.Contains(sequenceLength)) {
                sequenceLengthsEncounterd.Add(sequenceLength);
                _output.outputBySequenceLengths.Add(new CoreSpanAccumulatorOutputBySequenceLength {
                    sequenceLength = sequenceLength,
                    totalTrials = 0,
                    totalCorrect = 0,
                    totalIncorrect = 0,
                    totalNoResponse = 0
                });
            }
            _output.totalTrials++;
            // Each trial raises exactly one of correct, incorrect or no response, and timedOut
            // wins over isCorrect.
            _output.totalCorrect = result.timedOut ? _output.totalCorrect : result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
            _output.totalIncorrect = result.timedOut ? _output.totalIncorrect : !result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
            _output.totalNoResponse = result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
            // Only the row whose length matches gets the same three-way count as the totals.
            foreach (var item in _output.outputBySequenceLengths) {
                if (item.sequenceLength == sequenceLength) {
                    item.totalTrials++;
                    item.totalCorrect = result.timedOut ? item.totalCorrect : result.isCorrect ? item.totalCorrect + 1 : item.totalCorrect;
                    item.totalIncorrect = result.timedOut ? item.totalIncorrect : !result.isCorrect ? item.totalIncorrect + 1 : item.totalIncorrect;
                    item.totalNoResponse = result.timedOut ? item.totalNoResponse + 1 : item.totalNoResponse;
                    if (result.isCorrect && !result.timedOut) {
                        item.hitReactionTimesMS.Add(result.responseSubmitTime - result.presentationTime);
                    }
                }
            }
            
            if (result.isCorrect && !result.timedOut) {
                totalHitReactionTimesMS.Add(result.responseSubmitTime - result.presentationTime);
            }
        }
        
        private CoreSpanAccumulatorOutput CreateOutputObject() {
            return new CoreSpanAccumulatorOutput();
        }

        /// <summary>
        /// Values are recomputed on every call, so calling it again after more results gives
        /// current figures.
        /// </summary>
        public override ITaskAccumulatorOutput Output() {
            foreach (var item in _output.outputBySequenceLengths) {
                item.hitAverageReactionTime = GetHitAverageReactionTimes(item.hitReactionTimesMS);
                item.hitMedianReactionTime = CalculateMedianReactionTime(item.hitReactionTimesMS);
            }
            
            _output.totalHitAverageReactionTime = GetHitAverageReactionTimes(totalHitReactionTimesMS);
            _output.totalHitMedianReactionTime = CalculateMedianReactionTime(totalHitReactionTimesMS);
            return _output;
        }

        public void SetTaskConfig(CoreSpanTaskConfig taskConfig) {
            _taskConfig = taskConfig;
        }

        /// <summary>
        /// Sorts the list in place and takes the middle value: [300,100,200] gives 200, and
        /// [100,200,300,400] gives (200+300)/2 = 250. An empty list gives 0.
        /// </summary>
        private double CalculateMedianReactionTime(List<double> reactionTimesInMS) {
            if (reactionTimesInMS.Count == 0) {
                return 0.0;
            }
            
            reactionTimesInMS.Sort();

            if (reactionTimesInMS.Count % 2 == 1) {
                return reactionTimesInMS[reactionTimesInMS.Count / 2];
            }

            return (reactionTimesInMS[(reactionTimesInMS.Count / 2) - 1] +
                            reactionTimesInMS[reactionTimesInMS.Count / 2]) / 2.0;
        }

        /// <summary>
        /// Arithmetic mean, or 0 for an empty list, so a length with no hits reports 0 rather than
        /// dividing by zero.
        /// </summary>
        private double GetHitAverageReactionTimes(List<double> reactionTimesInMS) {
            if (reactionTimesInMS.Count == 0) {
                return 0.0;
            }
            double total = 0;
            foreach (var reactionTime in reactionTimesInMS) {
                total += reactionTime;
            }
            return total / reactionTimesInMS.Count;
        }
    }
}
