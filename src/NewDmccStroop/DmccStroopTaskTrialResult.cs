using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// One trial's result. Times are Epoch milliseconds: when the trial started after its
    /// inter-trial wait, when the colour buttons appeared and when one was chosen (-1 on a timeout).
    /// response is the chosen button's index and responseColor its colour name, or -1 and "" on a
    /// timeout.
    /// </summary>
    public class DmccStroopTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseStartTime;
        public double responseTime;
        public int response;
        public string responseColor;
    }
}
