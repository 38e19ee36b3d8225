using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Rule-switch timing in seconds: the answer time, practice feedback, the pause before each
    /// trial, how long the stimulus shows, and the pause before a phase's first trial.
    /// </summary>
    public class EFMatRuleSwitchTimingConfig : GeneralTaskTimingConfig
    {
        public float responseTime;
        public float feedbackTime;
        public float itiTime;
        public float stimDisplayTime;
        public float preTaskTime;
    }
}
