using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a REA/ABX assessment, which plays a target and a standard; its engine is not in this fragment.
    /// </summary>
    public interface IREABXTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
