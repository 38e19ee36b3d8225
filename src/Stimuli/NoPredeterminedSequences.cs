using BGC.Parameters;
using BGC.SequenceType;

namespace Stimuli
{
    /// <summary>
    /// The span stages' choice of no fixed sequences: the task generates each sequence at the length
    /// it needs.
    /// </summary>
    [PropertyChoiceTitle("Generated Sequences", "NoPredeterminedSequences")]
    public class NoPredeterminedSequences : NoPredeterminedSequenceType
    {
    }
}
