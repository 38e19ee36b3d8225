using System.Collections.Generic;

namespace Algorithm.ItemSelector;

using BGC.Parameters;

/// <summary>
/// Says how many times each item index appears in one cycle of a random-without-replacement
/// selector: entry i is the count of item i.
/// </summary>
public interface IRandomWithoutReplacementUniqueItems : IPropertyGroup
{
    List<int> UniqueItemCounts { get; }
}
