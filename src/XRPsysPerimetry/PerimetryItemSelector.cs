using Algorithm.ItemSelector;
using BGC.Parameters;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Visits the grid spots in random cycles, as the random-without-replacement selector does.
    /// </summary>
    [PropertyChoiceTitle("Perimetry Item Selector", "PerimetryItemSelector")]
    public class PerimetryItemSelector : RandomWithoutReplacementItemSelector, IPerimetryItemSelector
    {
    }
}
