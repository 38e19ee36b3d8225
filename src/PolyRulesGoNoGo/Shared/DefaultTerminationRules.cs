/*
 * Supplies default settings, so ITerminationRules.ShouldTerminate ends the task once TrialCount
 * reaches 20 and never checks the timer.
 */
using BGC.Parameters;

namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// The standard ending: 20 trials, no timer, the count shown.
    /// </summary>
    [PropertyChoiceTitle("Default", "DefaultTerminationRules")]
    public class DefaultTerminationRules : CommonPropertyGroup, ITerminationRules
    {
        public bool UseTrialCount { get; set; } = true;
        public bool ShowTrialCount { get; set; } = true;
        public int MaxTrialCount { get; set; } = 20;
        public bool UseTimer { get; set; }
        public bool ShowTimer { get; set; }
        /// <summary>
        /// If UseTimer is turned on and this stays 0, the task ends as soon as StartTime is set.
        /// </summary>
        public double TimerDuration { get; set; }
    }
}
