/*
 * Plain counters filled by DmccAxCptAccumulator and read by DmccAxCptSummaryLogger; totalTrials is
 * the sum of the correct, incorrect and no-response counts.
 */
using EFMat;
using UnityEngine;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptAccumulatorOutput : EFMatAccumulatorOutput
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
    }
}
