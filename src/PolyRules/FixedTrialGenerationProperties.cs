using Algorithm.ItemSelector;
using BGC.Parameters;

namespace PolyRules
{
    /// <summary>
    /// Trials taken from the JSON trial list, in the order the selector picks.
    /// </summary>
    [PropertyChoiceTitle("Fixed Trials", "FixedTrials")]
    public class FixedTrialGenerationProperties : CommonPropertyGroup, ITrialGenerationProperties
    {
        [PropertyGroupTitle("Trial Data Selection", "")]
        [AppendSelection(typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector), typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector))]
        public IItemSelector TrialDataSelector { get; set; }
    }
}
