using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Phase durations in seconds, copied onto every trial by the data source: cue, delay, border,
    /// probe and inter-trial interval; the cue answer may come until response1Timeout after cue
    /// onset (or the probe, if sooner), the probe answer until response2Timeout after probe onset.
    /// With fixedStimDuration the probe stays up for probeDuration and the trial lasts the whole
    /// probe response window; without it the probe goes at the answer or after probeDuration.
    /// </summary>
    public class DmccAxCptTimingConfig : GeneralTaskTimingConfig
    {
        public float cueDuration = 0.5f;
        public float delayDuration = 4f;
        public float borderDuration = 0.3f;
        public float probeDuration = 0.5f;
        public float itiDuration = 1.3f;
        public float response1Timeout = 5.5f;
        public float response2Timeout = 5.5f;

        public bool fixedStimDuration = true;
    }
}
