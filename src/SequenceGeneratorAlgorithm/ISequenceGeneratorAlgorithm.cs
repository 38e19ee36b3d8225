using BGC.Parameters;

namespace SequenceGeneratorAlgorithm
{
    /// <summary>
    /// A stage's choice of how a task's trial sequences are made (custom counts, fixed lists or the
    /// built-in ones).
    /// </summary>
    public interface ISequenceGeneratorAlgorithm : IPropertyGroup
    {
    }
}
