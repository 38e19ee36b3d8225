using BGC.Parameters;
using BGC.SequenceType;

namespace Stimuli
{
    /// <summary>
    /// The letter–number span stage's own list of sequences, one a line.
    /// </summary>
    [PropertyChoiceTitle("Custom Sequences", "CustomCoreSpanSequences")]
    [MultiLineStringFieldDisplay("CustomSequencesString", "Custom Sequences List", "A1\nB2C\n3D4E")]
    public class CustomCoreSpanSequences : CustomCoreSpanSequencesType
    {
    }
}
