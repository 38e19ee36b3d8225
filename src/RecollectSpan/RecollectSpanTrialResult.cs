using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// One evaluated span trial, also the feedback it shows: its phase, number and level, the
    /// sequence and the answer, the backspaces used, the items recalled in place, and the reaction
    /// time in ms (-1 when timed out).
    /// </summary>
    public class RecollectSpanTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public string phase;
        public int trialNum;
        public int difficulty;
        public string sequence;
        public string response;
        public int backspaces;
        public int itemsCollected;
        public double reactionTime;
    }
}
