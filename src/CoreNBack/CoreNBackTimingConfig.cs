using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// The n-back task's timing, in seconds: how long feedback lingers and the gap after it.
    /// </summary>
    public class CoreNBackTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackLingerDuration;
        public float itiAfterFeedback;
    }
}
