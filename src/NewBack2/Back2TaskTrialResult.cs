using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// One trial's result. response is the tapped index, 0 for non-match and 1 for match, or -1 on a
    /// timeout; correctResponse is the trial file's, -1 for a trial that needs no answer. Software
    /// times are Epoch milliseconds (-1 for no answer); hardware times are seconds on the real-time
    /// clock (-1 for no answer).
    /// </summary>
    public class Back2TaskTrialResult : GeneralTaskTrialResult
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
