using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a CRM grid assessment (talker and colour-number grid); its engine is not in this fragment.
    /// </summary>
    public interface ICRMGridTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
