using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// The Recollect span task's timing, in seconds: feedback, encoding each item and the gap
    /// between items, and the answer time (a base plus a share for each item, or the complex
    /// task's limit).
    /// </summary>
    public class RecollectSpanTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackTime;
        public float feedbackLingerDuration;
        public float baseResponseTimeLimit;
        public float additionalTimeForEachItem;
        public float encodeTime;
        public float isiTime;
        public float timedoutFeedbackTime;
        public bool useComplexTimeLimit;
        public float complexTimeLimit;
    }
}
