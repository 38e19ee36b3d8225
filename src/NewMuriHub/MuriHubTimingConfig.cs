/*
 * Timing in seconds: inter-trial interval, stimulus display time and response timeout.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubTimingConfig: GeneralTaskTimingConfig
    {
        public float itiDurationSec = 1;
        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
    }
}
