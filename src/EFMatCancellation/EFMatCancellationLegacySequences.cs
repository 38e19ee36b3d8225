using BGC.Parameters;
using SequenceGeneratorAlgorithm;

namespace EFMatCancellation
{
    /// <summary>
    /// The built-in cancellation sequences; nothing to set.
    /// </summary>
    [PropertyChoiceTitle("Legacy Sequences", "EFMatCancellationLegacySequences")]
    public class EFMatCancellationLegacySequences : CommonPropertyGroup, ISequenceGeneratorAlgorithm
    {
    }
}
