using System.Collections.Generic;
using System.Linq;

namespace Algorithm.ItemSelector;

using BGC.Parameters;

/// <summary>
/// Gives every item index the same count, so each cycle holds AmountPerItem copies of each item.
/// </summary>
[PropertyChoiceTitle("Same amount of each", "SameAmountOfEach")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
[IntFieldDisplay(nameof(AmountPerItem), "Amount Per Item", 1, 1, int.MaxValue, "")]
public class RandomWithoutReplacementUniqueItemsByAmount : CommonPropertyGroup, IRandomWithoutReplacementUniqueItems
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    [DisplayInputField("AmountPerItem")]
    public int AmountPerItem { get; set; }

    /// <summary>
    /// For example, 3 items with amount 2 give [2, 2, 2].
    /// </summary>
    public List<int> UniqueItemCounts => Enumerable.Repeat(AmountPerItem, UniqueItemsCount).ToList();
}
