using BGC.Parameters;

namespace BGC.SequenceType;

[PropertyChoiceTitle("Generated Sequences", "NoPredeterminedSequences")]
public class NoPredeterminedSequences : NoPredeterminedSequenceType
{
}
