/*
 * Counters and statistics for one Back2 run; the accumulator shown here fills only the four trial
 * counts, and the summary logger writes those out.
 */
using BGC.Utility;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2AccumulatorOutput : EFMatAccumulatorOutput
    {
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
