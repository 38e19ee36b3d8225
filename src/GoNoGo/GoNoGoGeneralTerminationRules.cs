using BGC.Parameters;
using PolyRulesGoNoGo.Shared;

namespace GoNoGo
{
    /// <summary>
    /// The stage-wide ending of a GoNoGo run: its collectible trial count and its timer, which the
    /// bootstrapper copies onto the collectible and navigation rules.
    /// </summary>
    [PropertyChoiceTitle("General", "GoNoGoGeneralTerminationRules")]
    public class GoNoGoGeneralTerminationRules : CustomTerminationRules
    {
    }
}
