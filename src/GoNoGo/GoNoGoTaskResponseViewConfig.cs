using PolyRulesGoNoGo.Shared;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// What the response view (or the game scene) needs for a trial run: the collectible trial
    /// number (runs answering only a navigation stimulus keep the number), the trial with its
    /// shared navigation stimuli, the task settings and the progress the termination rules count.
    /// </summary>
    public class GoNoGoTaskResponseViewConfig : ITaskViewConfig
    {
        public int TrialNumber;
        public GoNoGoTaskViewItemConfig ItemConfig;
        public GoNoGoTaskConfig TaskConfig;
        public bool ShowPerStimuliTimerBar;
        public bool ShouldResetForRemedial;
        public ITerminationRulesInfoSource CollectibleInfo;
        public ITerminationRulesInfoSource NavInfo;
    }
}
