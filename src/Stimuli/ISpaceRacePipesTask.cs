using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a Space Race pipes assessment; its engine is not in this fragment.
    /// </summary>
    public interface ISpaceRacePipesTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
