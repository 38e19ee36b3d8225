using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a yes/no assessment; its engine is not in this fragment.
    /// </summary>
    public interface IYesNoTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
