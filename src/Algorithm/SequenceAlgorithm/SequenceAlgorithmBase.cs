/*
 * Base for integer sequence algorithms: each enumeration calls GetSequence again, so shuffling
 * subclasses give a fresh order per foreach. ParseList hands list text to
 * ParsingUtility.ParseIntList.
 */
using System.Collections;
using System.Collections.Generic;

namespace Algorithm.SequenceAlgorithm;

using BGC.Parameters;

public abstract class SequenceAlgorithmBase : CommonPropertyGroup, ISequenceAlgorithm, IEnumerable<int>
{
    protected abstract List<int> GetSequence();

    #region IEnumerable implementation

    public IEnumerator<int> GetEnumerator()
        => GetSequence().GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator()
        => GetEnumerator();

    #endregion

    protected static List<int> ParseList(string listString)
        => ParsingUtility.ParseIntList(listString);
}
