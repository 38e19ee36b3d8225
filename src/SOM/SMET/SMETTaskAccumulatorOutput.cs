/*
 * Counters and reaction-time sums for a task; the summary logger divides the sums by the number of
 * trials that did not time out.
 */
namespace SOM.SMET
{
    public class SMETTaskAccumulatorOutput : TaskPattern.ITaskAccumulatorOutput
    {
        public int numTrials;
        public int numCorrectTrials;
        public int numIncorrectTrials;
        public int numTimedOut;
        public double totalRawReactionTime;
        public double totalAdjustedReactionTime;
    }
}
