using System.Collections.Generic;

namespace Algorithm.RandomSequenceConstraint;

using BGC.Parameters;

/// <summary>
/// A rule a randomly generated element sequence must keep.
/// </summary>
public interface IRandomSequenceConstraint : IPropertyGroup
{
    /// <summary>
    /// Whether the candidate may come next after the items generated so far.
    /// </summary>
    bool IsAllowed(int candidate, List<int> recentItems);
}
