using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// Phase durations in seconds, copied onto every trial by the data source: list 1, list 2, the
    /// blank delay, the probe and the inter-trial interval. The inherited trialTimeoutTime is how
    /// long the answer buttons wait after the probe appears.
    /// </summary>
    public class DmccSternbergTimingConfig : GeneralTaskTimingConfig
    {
        public float list1Duration = 2f;
        public float list2Duration = 2f;
        public float delay = 1f;
        public float probeDuration = 2f;
        public float iti = 1f;
    }
}
