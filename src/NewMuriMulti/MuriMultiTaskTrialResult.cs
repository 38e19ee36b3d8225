using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// One trial's result. Times are Epoch milliseconds: when the trial started after its
    /// inter-trial wait, when the answer buttons appeared and when one was tapped (-1 on a
    /// timeout). response is the tapped answer's index, or -1 on a timeout.
    /// </summary>
    public class MuriMultiTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseStartTime;
        public double responseTime;
        public int response;
    }
}
