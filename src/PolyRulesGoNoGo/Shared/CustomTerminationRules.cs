/*
 * Editor values for when a run ends. The class attributes give each field its label, default and
 * range: trial count 20 (min 1), timer 120 s (min 0), trial count on and timer off by default.
 * Each property is tied to its attribute by the same key string.
 */
using BGC.Parameters;

namespace PolyRulesGoNoGo.Shared
{
    /// <summary>
    /// An ending set in the editor: a trial count, a timer in seconds, or both.
    /// </summary>
    [PropertyChoiceTitle("Custom", "CustomTerminationRules")]
    [BoolDisplay("UseTrialCount", "Use Trial Count", true)]
    [BoolDisplay("ShowTrialCount", "Show Trial Count", true)]
    [IntFieldDisplay("MaxTrialCount", "Max Trial Count", 20, 1, int.MaxValue, "")]
    [BoolDisplay("UseTimer", "Use Timer", false)]
    [BoolDisplay("ShowTimer", "Show Timer", false)]
    [DoubleFieldDisplay("TimerDuration", "Timer Duration", 120, 0, double.MaxValue, "s")]
    public class CustomTerminationRules : CommonPropertyGroup, ITerminationRules
    {
        [DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
        [DisplayInputField("ShowTrialCount")] public bool ShowTrialCount { get; set; }
        [DisplayInputField("MaxTrialCount")] public int MaxTrialCount { get; set; }
        [DisplayInputField("UseTimer")] public bool UseTimer { get; set; }
        [DisplayInputField("ShowTimer")] public bool ShowTimer { get; set; }
        /// <summary>
        /// Seconds: ShouldTerminate divides elapsed epoch ms by 1000, so 120 ends the run 120000 ms
        /// after StartTime.
        /// </summary>
        [DisplayInputField("TimerDuration")] public double TimerDuration { get; set; }
    }
}
