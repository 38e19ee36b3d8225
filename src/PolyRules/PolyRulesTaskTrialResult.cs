using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// One answered (or timed-out) trial: the answer chosen (0 for Answer1, 1 for Answer2, -1 on a
    /// timeout), the correct one, and the times in epoch ms; the hardware times are 0 (none here).
    /// </summary>
    public class PolyRulesTaskTrialResult : GeneralTaskTrialResult
    {
        public int response;
        public int correctResponse;
        public double presentationTime;
        public double responseStartTime;
        public double responseStartTimeHW;
        public double responseTime;
        public double responseTimeHW;
    }
}
