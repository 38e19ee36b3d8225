using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// The feedback after a fluency trial: how long it lasts, whether the answer was right, the
    /// answer given and the right one.
    /// </summary>
    public class EFMatFluencyFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatFluencyTimingConfig timingConfig;
        public float duration;
        public bool isCorrect;
        public int selectedSum;
        public int correctSum;
        public bool skipFeedback;
    }
}
