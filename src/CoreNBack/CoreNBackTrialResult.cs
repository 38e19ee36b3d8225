using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// One evaluated n-back trial, also the feedback it shows: its phase, number and level (n), the
    /// item and whether it matched the one n back (or was a lure), the answer (1 collect, 0 pass,
    /// -1 none in time) and the reaction time in ms (-1 when timed out); showFeedback is false for
    /// assessment trials without assessment feedback.
    /// </summary>
    public class CoreNBackTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public string phase;
        public int trialNum;
        public int difficulty;
        public string item;
        public bool isTarget;
        public bool isLure;
        public int response;
        public double reactionTime;
        public bool showFeedback;
    }
}
