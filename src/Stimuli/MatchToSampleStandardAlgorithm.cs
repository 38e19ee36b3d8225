using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The match-to-sample level progression: the level is the trial level the next trial is drawn
    /// from.
    /// </summary>
    [PropertyChoiceTitle("Standard Progression", "MatchToSampleStandardAlgorithm")]
    [IntFieldDisplay("StartingDifficulty", "Starting Level", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Level", 3, 1, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", 0, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class MatchToSampleStandardAlgorithm : StandardDifficultyProgressionAlgorithm
    {
    }
}
