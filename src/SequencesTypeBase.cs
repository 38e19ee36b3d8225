/*
 * Abstract parameter group for sequence types: subclasses supply the lists of string sequences and
 * their own Initialize step.
 */
using System.Collections.Generic;
using BGC.Parameters;
using BGC.SequenceType;
using UnityEngine;

public abstract class SequencesTypeBase : CommonPropertyGroup, ISequencesType
{
    public abstract List<List<string>> Sequences { get; }
    public abstract void Initialize();
}
