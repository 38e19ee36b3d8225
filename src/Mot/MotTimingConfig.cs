using TaskPattern;

namespace Mot
{
    /// <summary>
    /// MOT timing in seconds: the answer timeout (trialTimeoutTime) and the feedback after an answer
    /// or a timeout.
    /// </summary>
    public class MotTimingConfig : GeneralTaskTimingConfig
    {
        public float timedoutFeedbackTime;
        public float feedbackTime;
    }
}
