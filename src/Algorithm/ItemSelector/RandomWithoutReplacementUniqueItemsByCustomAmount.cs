using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.ItemSelector;

using BGC.Parameters;

/// <summary>
/// Takes each item's count from a comma list, one entry per item index.
/// </summary>
[PropertyChoiceTitle("Custom amount of each", "CustomAmountOfEach")]
[StringFieldDisplay(nameof(ItemAmounts), "Amount Of Each Item", "1, 1, 1")]
public class RandomWithoutReplacementUniqueItemsByCustomAmount : CommonPropertyGroup, IRandomWithoutReplacementUniqueItems
{
    [DisplayInputField("ItemAmounts")]
    public string ItemAmounts { get; set; }

    /// <summary>
    /// For example, "2, 0, 3" gives item 0 twice, item 1 never and item 2 three times per cycle.
    /// A negative count throws.
    /// </summary>
    public List<int> UniqueItemCounts
    {
        get
        {
            var counts = ParsingUtility.ParseIntList(ItemAmounts);
            if (counts.Any(count => count < 0))
                throw new FormatException($"Item amounts must be >= 0: {ItemAmounts}");
            return counts;
        }
    }
}
