/*
 * Counts and hit reaction times for one sequence length; the accumulator appends the times and
 * fills average and median in Output().
 */
using System.Collections.Generic;
using TaskPattern;
using EFMat;
namespace CoreSpan {
    public class CoreSpanAccumulatorOutputBySequenceLength : EFMatAccumulatorOutput {
        public int sequenceLength;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;
        /// <summary>
        /// Sorted in place when the median is computed.
        /// </summary>
        public List<double> hitReactionTimesMS = new List<double>();
        public double hitAverageReactionTime;
        public double hitMedianReactionTime;
    }
}
