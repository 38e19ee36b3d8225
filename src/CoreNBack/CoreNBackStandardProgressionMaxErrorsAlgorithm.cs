using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace CoreNBack
{
    /// <summary>
    /// The standard progression with a maximum error count, with the n-back stage's defaults.
    /// </summary>
    [PropertyChoiceTitle("Standard Progression Max Errors", "CoreNBackStandardProgressionMaxErrors")]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 15, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 2, 0, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 4, 0, int.MaxValue)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CoreNBackStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm
    {
    }
}
