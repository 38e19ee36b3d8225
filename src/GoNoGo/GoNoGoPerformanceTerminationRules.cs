using BGC.Parameters;
using PolyRulesGoNoGo.Shared;

namespace GoNoGo
{
    /// <summary>
    /// The ending counted on one kind of GoNoGo trial (collectibles or navigation): a trial count
    /// and a timer.
    /// </summary>
    [PropertyChoiceTitle("Performance", "GoNoGoPerformanceTerminationRules")]
    [BoolDisplay("UseTrialCount", "Use Trial Count", false)]
    public class GoNoGoPerformanceTerminationRules : CustomTerminationRules
    {
    }
}
