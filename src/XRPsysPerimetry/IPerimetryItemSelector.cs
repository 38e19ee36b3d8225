using Algorithm.ItemSelector;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Chooses the order the perimetry task visits its grid spots in.
    /// </summary>
    public interface IPerimetryItemSelector : IItemSelector
    {
    }
}
