using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The letter–number span progression: the difficulty is the sequence length.
    /// </summary>
    [PropertyChoiceTitle("Standard Progression", "CoreSpanStandardAlgorithm")]
    [IntFieldDisplay("StartingDifficulty", "Starting Length", 2, 2, 15, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Length", 8, 2, 15, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Length", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Length", 0, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CoreSpanStandardAlgorithm : StandardDifficultyProgressionAlgorithm
    {
    }
}
