/*
 * Feedback data for one trial: whether the answer was correct or timed out, plus the timing to
 * apply.
 */
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    public class DmccAxCptFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect;
        public bool isTimeout;
        public DmccAxCptTimingConfig timingConfig;
    }
}
