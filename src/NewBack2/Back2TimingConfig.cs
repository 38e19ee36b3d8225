using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Durations in seconds, copied onto every trial by the data source: the inter-trial interval,
    /// how long the probe is shown, and how long the answer buttons wait, with a shorter wait on
    /// the trials that need no answer.
    /// </summary>
    public class Back2TimingConfig : GeneralTaskTimingConfig
    {
        public float itiDuration = 1f;
        public float stimDisplayTime = 2f;
        public float responseTimeOutTime = 8f;
        public float noResponseRequiredTimeOutTime = 5f;
    }
}
