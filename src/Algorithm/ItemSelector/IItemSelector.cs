namespace Algorithm.ItemSelector;

using BGC.Parameters;

/// <summary>
/// Chooses which item index a task shows next.
/// </summary>
public interface IItemSelector : IPropertyGroup
{
    /// <summary>
    /// The number of draws in one natural cycle of the selector.
    /// </summary>
    int NaturalCount { get; }

    /// <summary>
    /// Resets the selection state; called before the first draw.
    /// </summary>
    void Initialize();

    int GetNextItem();
}
