using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The feedback after a UFOV trial: whether it was right or timed out, and for how long
    /// (seconds) it shows.
    /// </summary>
    public class UfovFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool timedOut;
        public float duration;
    }
}
