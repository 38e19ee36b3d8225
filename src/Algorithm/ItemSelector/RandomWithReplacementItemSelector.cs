namespace Algorithm.ItemSelector;

using BGC.Mathematics;
using BGC.Parameters;

/// <summary>
/// Draws every item independently and uniformly, so an item may repeat at once.
/// </summary>
[PropertyChoiceTitle("Random With Replacement")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
public class RandomWithReplacementItemSelector : ItemSelectorBase
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    public override int NaturalCount => UniqueItemsCount;

    public override int GetNextItem() => (int)(CustomRandom.NextDouble() * UniqueItemsCount);
}
