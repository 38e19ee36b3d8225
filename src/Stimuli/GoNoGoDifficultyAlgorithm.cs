/*
 * Wraps each shared adaptive difficulty algorithm in a GoNoGo subclass. The subclass's class
 * attributes declare the editor fields for that algorithm: int, double or bool, each with a key, a
 * label, a default and bounds. Each subclass also declares
 * IAdaptiveDifficultyAlgorithmWithMaxDifficulty, so the stage info's Nav response duration and Nav
 * interval pickers, which are typed to that interface, can hold any of them. Only the fixed and
 * response-window variants add members of their own.
 */
using System;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

#nullable enable

namespace Stimuli
{

    /// <summary>
    /// The three numbers after the label follow the pattern used by every numeric field here:
    /// default, lower bound, upper bound. This level therefore starts at 1 and accepts any positive
    /// int.
    /// </summary>
    [IntFieldDisplay("FixedDifficulty", "Difficulty", 1, 1, Int32.MaxValue, "")]
    public class GoNoGoFixedDifficultyAlgorithm : FixedDifficultyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
        /// <summary>
        /// The single configured level also serves as the maximum: with FixedDifficulty = 4,
        /// MaximumDifficulty reads 4. This lets the fixed algorithm satisfy the max-difficulty
        /// interface without any range of its own.
        /// </summary>
        public int MaximumDifficulty => FixedDifficulty;
    }

    /// <summary>
    /// The defaults give a level range of 1 to 10, with 30 trials per level, at most 2 errors to
    /// advance and an always-advance level of 3. None of these ints accepts a value below 1, and
    /// ShortCircuiting starts off.
    /// </summary>
    [IntFieldDisplay
        (
            "StartingDifficulty", "Starting Level",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MaximumDifficulty", "Maximum Level",
            10, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "TrialsPerLevel", "Trials Per Level",
            30, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MaximumErrorsToAdvance", "Maximum Errors to Advance",
            2, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "AlwaysAdvancedToDifficulty", "Always Advance To Level",
            3, 1, Int32.MaxValue, ""
        )]
    [BoolDisplay("ShortCircuiting","Short Circuiting", false)]
    public class GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }


    /// <summary>
    /// Levels default to a range of 1 to 15, starting at 1. The editor bounds cap the hit and error
    /// counts at 100 and each step size at 10, so one step can move at most 10 levels.
    /// </summary>
    [IntFieldDisplay
        (
            "StartingDifficulty", "StartingDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MinimumDifficulty", "MinimumDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MaximumDifficulty", "MaximumDifficulty",
            15, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "NumHitsToProgress", "NumHitsToProgress",
            2, 1, 100, ""
        )]
    [IntFieldDisplay
        (
            "NumErrorsToRegress", "NumErrorsToRegress",
            2, 1, 100, ""
        )]
    [IntFieldDisplay
        (
            "ProgressionStepSize", "ProgressionStepSize",
            1, 1, 10, ""
        )]
    [IntFieldDisplay
        (
            "RegressionStepSize", "RegressionStepSize",
            1, 1, 10, ""
        )]
    public class GoNoGoSimpleStaircaseDifficultyAlgorithm : SimpleStaircaseDifficultyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }

    /// <summary>
    /// The response window defaults to 5000 ms and can go no lower than 150 ms. The base step
    /// factor both starts at and bottoms out at 10 ms.
    /// </summary>
    [IntFieldDisplay
        (
            "MaximumResponseTime", "Maximum Response Time",
            5000, 150, Int32.MaxValue, "ms"
        )]
    [IntFieldDisplay
        (
            "BaseStepFactor", "Base Step Factor",
            10, 10, Int32.MaxValue, "ms"
        )]
    public class GoNoGoResponseWindowSimpleStaircaseDifficultyAlgorithm : GoNoGoSimpleStaircaseDifficultyAlgorithm
    {
        /// <summary>
        /// This property is bound through the key MaximumResponseTime, not through its own name.
        /// </summary>
        [DisplayInputField("MaximumResponseTime")]
        public int MaximumResponseWindow { get; set; }
        [DisplayInputField("BaseStepFactor")]
        public int BaseStepFactor { get; set; }
    }


    /// <summary>
    /// The accuracy cutoffs default to a band from 0.6 to 0.8, and each cutoff, ratio and Beta is
    /// limited to the range 0 to 1. The two cutoffs are bounded independently of each other.
    /// </summary>
    [IntFieldDisplay
        (
            "StartingDifficulty", "StartingDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MinimumDifficulty", "MinimumDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MaximumDifficulty", "MaximumDifficulty",
            15, 1, Int32.MaxValue, ""
        )]
    [DoubleFieldDisplay
        (
            "MinAccuracyCutoff", "MinAccuracyCutoff",
            0.6, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "MaxAccuracyCutoff", "MaxAccuracyCutoff",
            0.8, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "StartingRatio", "StartingRatio",
            0.75, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "FallbackRatio", "FallbackRatio",
            0.82, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "Beta", "Beta",
            0.95, 0.0, 1.0, ""
        )]
    public class GoNoGoOnlineWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }
    
    /// <summary>
    /// These are the same fields as the online weighted variant, except that StartingRatio is
    /// replaced by InitialRatio plus a separate ProgressionRatio, both defaulting to 0.75.
    /// </summary>
    [IntFieldDisplay
        (
            "StartingDifficulty", "StartingDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MinimumDifficulty", "MinimumDifficulty",
            1, 1, Int32.MaxValue, ""
        )]
    [IntFieldDisplay
        (
            "MaximumDifficulty", "MaximumDifficulty",
            15, 1, Int32.MaxValue, ""
        )]
    [DoubleFieldDisplay
        (
            "MinAccuracyCutoff", "MinAccuracyCutoff",
            0.6, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "MaxAccuracyCutoff", "MaxAccuracyCutoff",
            0.8, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "InitialRatio", "InitialRatio",
            0.75, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "ProgressionRatio", "ProgressionRatio",
            0.75, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "FallbackRatio", "FallbackRatio",
            0.82, 0.0, 1.0, ""
        )]
    [DoubleFieldDisplay
        (
            "Beta", "Beta",
            0.95, 0.0, 1.0, ""
        )]
    public class GoNoGoRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm, IAdaptiveDifficultyAlgorithmWithMaxDifficulty
    {
    }
}
