using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Letter–number span lengths given in order, one a trial.
    /// </summary>
    [PropertyChoiceTitle("Fixed Lengths", "CoreSpanFixedAlgorithm")]
    [StringFieldDisplay("Trials", "Sequence Lengths", "2, 3, 4, 5, 6, 7, 8")]
    public class CoreSpanFixedAlgorithm : FixedTrialsDifficultyAlgorithm
    {
    }
}
