using System.Collections.Generic;

namespace Algorithm.SequenceAlgorithm;

using BGC.Parameters;

/// <summary>
/// A configured sequence of trial values; each enumeration gives a full sequence.
/// </summary>
public interface ISequenceAlgorithm : IPropertyGroup, IEnumerable<int>
{
}
