using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a CRM pipes assessment; its engine is not in this fragment.
    /// </summary>
    public interface ICRMPipesTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
