using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of an interval (forced-choice) assessment, which plays a target and a standard; its engines are not in this fragment.
    /// </summary>
    public interface IIntervalTaskParameters
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
