/*
 * Session totals that CoreSpanAccumulator fills and CoreSpanSummaryLogger writes: outcome counts,
 * longest-length data, per-length rows and hit reaction-time summaries.
 */
using System.Collections.Generic;
using TaskPattern;
using EFMat;
namespace CoreSpan {
    public class CoreSpanAccumulatorOutput : EFMatAccumulatorOutput {
        public int totalCorrect;
        public int totalIncorrect;
        public int longestCorrectSequence;
        /// <summary>
        /// Starts at -1 so that any real length exceeds it on the first trial; it stays -1 if no
        /// trial was added.
        /// </summary>
        public int longestSequenceLengthSeen = -1;
        public int correctCountAtLongestSeen;
        public int totalNoResponse;
        public int totalTrials;
        public List<CoreSpanAccumulatorOutputBySequenceLength> outputBySequenceLengths = new List<CoreSpanAccumulatorOutputBySequenceLength>();
        public double totalHitAverageReactionTime;
        public double totalHitMedianReactionTime;
    }
}
