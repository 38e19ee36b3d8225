/*
 * Defines the difficulty algorithms that can be picked for the global motion stage. Each class is
 * an empty subclass of a library algorithm and only adds field attributes. Each attribute gives a
 * setting a label, a display name, a default, and a lower and upper bound. The stage info lists
 * all nine types in the AppendSelection on its Algorithm property, so only these can be chosen
 * there.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
namespace Stimuli
{
    /// <summary>
    /// Staircase variant. Difficulty starts at 1 within a default range of 1 to 7. By default, 2
    /// hits step it up by 1 and 1 error steps it down by 1. Every value here has a floor of 1, so
    /// none can be set to zero.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue)]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue)]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue)]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue)]
    public class GlobalMotionSimpleStaircaseAlgorithm
        : SimpleStaircaseDifficultyAlgorithm
	{ }

    /// <summary>
    /// Level-based progression. Defaults are 2 trials per level and at least 1 correct to advance.
    /// AlwaysAdvancedToDifficulty is the only integer here whose floor is 0, and it defaults to 2.
    /// ShortCircuiting defaults to off.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue)]
	[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionStandardProgressionAlgorithm
        : StandardDifficultyProgressionAlgorithm
    { }

    /// <summary>
    /// Same fields as the class above, except that MaximumErrorsToAdvance replaces the
    /// minimum-correct setting. It defaults to 0 and its floor is 0 rather than 1.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue)]
	[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionStandardProgressionMaxErrorsAlgorithm
        : StandardDifficultyProgressionMaxErrorsAlgorithm
    { }

    /// <summary>
    /// Block-scored variant. Defaults are blocks of 5 trials with 3 correct needed to advance,
    /// which is 60 percent of a block. It declares no minimum-difficulty field.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, int.MaxValue)]
	[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class GlobalMotionBlockAccuracyAlgorithm
        : BlockAccuracyAlgorithm
    { }

    /// <summary>
    /// Lives variant. It declares no starting difficulty, only a range of 1 to 7. Defaults give 2
    /// lives, a life lost after 2 consecutive incorrect answers, and 2 correct at the maximum
    /// difficulty to stop.
    /// </summary>
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, int.MaxValue)]
    public class GlobalMotionLivesDifficultyAlgorithm
        : LivesDifficultyAlgorithm
    { }

    /// <summary>
    /// Accuracy-based variant with five ratio settings, each bounded to 0..1. Defaults are cutoffs
    /// of 0.6 and 0.8, a starting ratio of 0.75, a fallback of 0.82 and a Beta of 0.95.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("StartingRatio", "Starting Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class GlobalMotionOnlineWeightedAccuracyAlgorithm
        : OnlineWeightedAccuracyAlgorithm
    { }

    /// <summary>
    /// Same as the online weighted variant, except the single starting ratio becomes InitialRatio
    /// and ProgressionRatio, both defaulting to 0.75.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class GlobalMotionRecencyWeightedAccuracyAlgorithm
        : RecencyWeightedAccuracyAlgorithm
    { }

    /// <summary>
    /// Takes its trials as one free-text string whose default lists the levels 1 through 7
    /// separated by commas. Unlike the numeric fields, it has no bounds.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class GlobalMotionFixedTrialsAlgorithm
        : FixedTrialsDifficultyAlgorithm
    { }

    /// <summary>
    /// Holds a single setting, FixedDifficulty, which has a floor of 1 and a default of 1.
    /// </summary>
    [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, int.MaxValue)]
    public class GlobalMotionFixedDifficultyAlgorithm
        : FixedDifficultyAlgorithm
    { }
}
