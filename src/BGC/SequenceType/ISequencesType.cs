using System.Collections.Generic;
using BGC.Parameters;

namespace BGC.SequenceType;

/// <summary>
/// A span task's choice of where its sequences come from. After Initialize, Sequences holds the
/// sequences by length: the list at index n holds those of length n (null where there are none).
/// </summary>
public interface ISequencesType : IPropertyGroup
{
    List<List<string>> Sequences { get; }

    void Initialize();
}
