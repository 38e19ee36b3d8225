/*
 * Shared base for item selectors: subclasses supply NaturalCount and GetNextItem, and Initialize
 * is an optional hook that does nothing by default.
 */
namespace Algorithm.ItemSelector;

using BGC.Parameters;

public abstract class ItemSelectorBase : CommonPropertyGroup, IItemSelector
{
    public abstract int NaturalCount { get; }

    public abstract int GetNextItem();

    public virtual void Initialize()
    {
    }
}
