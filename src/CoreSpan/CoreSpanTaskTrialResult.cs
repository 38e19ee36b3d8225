using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// One trial: its number, the target sequence and the typed answer ("" when none was
    /// submitted), and the epoch milliseconds of the presentation, the answer's start and its
    /// submission.
    /// </summary>
    public class CoreSpanTaskTrialResult : GeneralTaskTrialResult
    {
        public int trialNum;
        public string sequence;
        public string response;
        public double presentationTime;
        public double responseStartTime;
        public double responseSubmitTime;
    }
}
