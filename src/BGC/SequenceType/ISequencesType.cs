using System.Collections.Generic;
using BGC.Parameters;

namespace BGC.SequenceType
{
    /// <summary>
    /// Where a span task's sequences come from: none given in advance, or a list of sequences, each
    /// a list of items. Initialize prepares Sequences before they are read.
    /// </summary>
    public interface ISequencesType : IPropertyGroup
    {
        List<List<string>> Sequences { get; }

        void Initialize();
    }
}
