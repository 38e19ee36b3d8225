using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// The feedback after a Corsi trial: whether it was right, and for how long (s) it shows.
    /// </summary>
    public class EFMatCorsiFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public float duration;
    }
}
