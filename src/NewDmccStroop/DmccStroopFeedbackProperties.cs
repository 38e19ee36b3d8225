/*
 * Carries the trial's correctness and timeout to the feedback views.
 */
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
    }
}
