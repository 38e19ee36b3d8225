using BGC.Parameters;
using BGC.Utility;

namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// When a PolyRules or GoNoGo task ends: after a number of trials, after a time limit, or
    /// whichever comes first when both are used. The Show flags say whether the game shows the count
    /// or the time left.
    /// </summary>
    public interface ITerminationRules : IPropertyGroup
    {
        bool UseTrialCount { get; set; }
        bool ShowTrialCount { get; set; }
        int MaxTrialCount { get; set; }
        bool UseTimer { get; set; }
        bool ShowTimer { get; set; }
        double TimerDuration { get; set; }

        /// <summary>
        /// True once the trial count has reached its maximum, or the time since the start (epoch
        /// ms) has reached the timer duration (seconds); never before the task has started.
        /// </summary>
        bool ShouldTerminate(ITerminationRulesInfoSource info)
        {
            if (UseTrialCount && info.TrialCount >= MaxTrialCount)
            {
                return true;
            }
            return UseTimer && info.StartTime > 0 && (Epoch.Time - info.StartTime) / 1000.0 >= TimerDuration;
        }
    }
}
