using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a digit sequence assessment; its engine is not in this fragment.
    /// </summary>
    public interface IDigitSequenceTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
