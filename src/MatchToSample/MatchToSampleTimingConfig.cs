/*
 * Timing defaults in seconds for match-to-sample. With the defaults, a fixed-duration trial shows
 * the stimulus for 2 s and then waits 6 s more.
 */
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleTimingConfig : GeneralTaskTimingConfig
    {
        public float delayDuration = 0.0f;
        public float itiDuration = 1f;
        public float stimDisplayTime = 2f;
        public float responseTimeOutTime = 8f;
        public float feedbackDuration = 0.5f;
        public bool fixedStimDuration = true;
    }
}
