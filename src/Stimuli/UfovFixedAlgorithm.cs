using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The UFOV assessment's fixed algorithm: the listed difficulty levels, one a trial.
    /// </summary>
    [PropertyChoiceTitle("Fixed Trials", "UfovFixedAlgorithm")]
    [StringFieldDisplay("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
    public class UfovFixedAlgorithm : FixedTrialsDifficultyAlgorithm
    {
    }
}
