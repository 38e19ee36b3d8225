using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// PolyRules timing in seconds: the answer timeout (trialTimeoutTime), the cue time, how long
    /// the stimulus stays up, and how long the trial feedback shows.
    /// </summary>
    public class PolyRulesTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float cueTime;
        public float stimDisplayTime;
        public float feedbackTime = 1f;
    }
}
