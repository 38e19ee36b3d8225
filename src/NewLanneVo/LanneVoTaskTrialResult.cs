using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// One trial's result. response is the answer, 1 for the first response button and 2 for the
    /// second, or 0 on a timeout. Times are Epoch milliseconds (when the trial started after its
    /// inter-trial wait, when the response was asked for and when it came); the HW times are
    /// seconds of the player's real-time clock. A missing time is -1.
    /// </summary>
    public class LanneVoTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseTimeHW;
        public double responseStartTime;
        public double responseStartTimeHW;
        public int response;
    }
}
