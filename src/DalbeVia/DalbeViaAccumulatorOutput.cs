/*
 * Holds the run totals that DalbeViaAccumulator builds. DalbeViaAccumulator fills the four integer
 * counters, and DalbeViaSummaryLogger writes them into its summary record.
 */
using UnityEngine;
using TaskPattern;
using EFMat;

namespace DalbeVia
{
    public class DalbeViaAccumulatorOutput : EFMat.EFMatAccumulatorOutput
    {
        /// <summary>
        /// totalCorrect + totalIncorrect + totalNoResponse equals totalTrials, because each trial
        /// adds to exactly one of the three.
        /// </summary>
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;

        public double minValueLog;
        public double maxValueLog;
        public double valueRange;
        public double averageAbsoluteError;
        public double averageDifference;

        public double timeStarted;
        public double timeFinished;

    }
}
