using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// trialTimeoutTime (seconds) is the answer time; practice feedback shows for feedbackTime
    /// seconds (timedoutFeedbackTime after a timeout).
    /// </summary>
    public class CoreSpanTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackTime = 1f;
        public float timedoutFeedbackTime = 1f;
    }
}
