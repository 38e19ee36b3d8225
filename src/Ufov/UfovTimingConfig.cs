using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// UFOV timing in seconds: the response timeout (trialTimeoutTime) and how long practice
    /// feedback shows after an answer or after a timeout.
    /// </summary>
    public class UfovTimingConfig : GeneralTaskTimingConfig
    {
        public float timedoutFeedbackTime = 1f;
        public float feedbackTime = 1f;
    }
}
