using System.Collections.Generic;

namespace BGC.SequenceType;

/// <summary>
/// No fixed sequences: the task generates each sequence at the length it needs.
/// </summary>
public abstract class NoPredeterminedSequenceType : SequencesTypeBase
{
    public override List<List<string>> Sequences => new List<List<string>>();

    public override void Initialize()
    {
    }
}
