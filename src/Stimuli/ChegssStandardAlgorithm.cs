using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The Chegss difficulty progression. The task maps its difficulty linearly to the masking
    /// noise's volume: MinimumVolume at difficulty 1, full volume at MaximumDifficulty.
    /// </summary>
    [PropertyChoiceTitle("Standard Progression", "ChegssStandardAlgorithm")]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 5, 2, int.MaxValue, "")]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue, "")]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 0, 0, int.MaxValue, "")]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    [DoubleFieldDisplay("MinimumVolume", "Minimum Volume", 0.2, 0, 1, "")]
    public class ChegssStandardAlgorithm : StandardDifficultyProgressionAlgorithm
    {
        [DisplayInputField("MinimumVolume")] public double MinimumVolume { get; set; }
    }
}
