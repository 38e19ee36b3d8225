/*
 * Feedback flags for one trial; CoreSpanPracticeTask sets isCorrect, and the practice and remedial
 * response views read all four flags.
 */
using LightJson;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;

namespace CoreSpan
{
    public class CoreSpanFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public CoreSpanTimingConfig timingConfig;
        public bool isCorrect;
        public bool isLettersCorrect;
        public bool isNumbersCorrect;
        public bool isTimeout;
    }
}
