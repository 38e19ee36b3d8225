/*
 * Adds the response choice and timings to the general result; responseTime is -1 on timeout.
 */
namespace SOM.SMET
{
    public class SMETTaskTrialResult : TaskPattern.GeneralTaskTrialResult
    {
        public bool selectedSame;
        public double responseStartTime;
        public double responseTime;

        public double rawReactionTime;
        public double adjustedReactionTime;
    }
}
