/*
 * Durations and timeouts for DmccAxCpt views and feedback, which the task reads by casting its
 * TimingConfig; fixedStimDuration defaults to true.
 */
using TaskPattern;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    public class DmccAxCptTimingConfig : GeneralTaskTimingConfig
    {
        public float cueDuration = 0.5f;
        public float delayDuration = 4f;
        public float borderDuration = 0.3f;
        public float probeDuration = 0.5f;
        public float itiDuration = 1.3f;
        public float response1Timeout = 5.5f;
        public float response2Timeout = 5.5f;

        public float beforeMWDuration = 1f;
        public float afterMWDuration = 1f;
        public bool fixedStimDuration = true;
    }
}
