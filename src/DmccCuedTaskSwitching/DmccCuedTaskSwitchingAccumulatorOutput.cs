/*
 * Running totals for one task run: DmccCuedTaskSwitchingAccumulator increments the four trial
 * counters per trial, and DmccCuedTaskSwitchingSummaryLogger reads them at the end.
 */
using EFMat;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalCorrect;
        public int totalIncorrect;
        /// <summary>
        /// Timed-out trials are counted only here, never as correct or incorrect, so correct +
        /// incorrect + no response equals totalTrials.
        /// </summary>
        public int totalNoResponse;
        public int totalTrials;
        public double minValueLog;
        public double maxValueLog;
        public double valueRange;
        public double averageAbsoluteError;
        public double averageDifference;

        
    }
}
