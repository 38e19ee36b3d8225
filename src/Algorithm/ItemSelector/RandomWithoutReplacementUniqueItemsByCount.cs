/*
 * Supplies one count per item, each equal to 1, so every item occurs once per cycle:
 * UniqueItemsCount 4 yields [1, 1, 1, 1] and 0 yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.ItemSelector;

using BGC.Parameters;


[PropertyChoiceTitle("One of each", "OneOfEach")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
public class RandomWithoutReplacementUniqueItemsByCount : CommonPropertyGroup, IRandomWithoutReplacementUniqueItems
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    public List<int> UniqueItemCounts => Enumerable.Repeat(1, UniqueItemsCount).ToList();
}
