/*
 * Two streak counters, hits and errors, drive the level: each answer raises its own counter and
 * zeroes the other, and reaching the threshold zeroes that counter and steps the level, clamped to
 * the range. Initialize or ApplyAlgorithmInput must run before the first result, and both reset
 * the counters. Only Difficulty goes into the saved state, through the base class, so a restored
 * run starts both streaks afresh.
 */
namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// Staircase: NumHitsToProgress correct answers in a row raise the level by ProgressionStepSize,
/// NumErrorsToRegress errors in a row lower it by RegressionStepSize, always within
/// MinimumDifficulty and MaximumDifficulty. It never ends a run by itself.
/// </summary>
public abstract class SimpleStaircaseDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("StartingDifficulty")]
    public int StartingDifficulty { get; set; }

    [DisplayInputField("MinimumDifficulty")]
    public int MinimumDifficulty { get; set; }

    [DisplayInputField("MaximumDifficulty")]
    public int MaximumDifficulty { get; set; }

    [DisplayInputField("NumHitsToProgress")]
    public int NumHitsToProgress { get; set; }

    [DisplayInputField("NumErrorsToRegress")]
    public int NumErrorsToRegress { get; set; }

    [DisplayInputField("ProgressionStepSize")]
    public int ProgressionStepSize { get; set; }

    [DisplayInputField("RegressionStepSize")]
    public int RegressionStepSize { get; set; }

    /// <summary>
    /// The current streak; after any submission at most one of hits and errors is nonzero.
    /// </summary>
    private int hits;
    private int errors;

    public override void Initialize()
    {
        Difficulty = Clamp(StartingDifficulty, MinimumDifficulty, MaximumDifficulty);
        hits = 0;
        errors = 0;
    }

    public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
    {
        Initialize();
        // Example: an input of 12 with range 1 to 10 starts the run at 10.
        Difficulty = Clamp(input.StartingDifficulty, MinimumDifficulty, MaximumDifficulty);
    }

    public override bool SubmitTrialResult(bool correct)
    {
        if (correct)
        {
            errors = 0;
            if (++hits >= NumHitsToProgress)
            {
                hits = 0;
                // Example: NumHitsToProgress 2, step 3, level 8, maximum 10: the second hit in a
                // row gives Clamp(11) = 10.
                Difficulty = Clamp(Difficulty + ProgressionStepSize, MinimumDifficulty, MaximumDifficulty);
            }
        }
        else
        {
            hits = 0;
            if (++errors >= NumErrorsToRegress)
            {
                errors = 0;
                Difficulty = Clamp(Difficulty - RegressionStepSize, MinimumDifficulty, MaximumDifficulty);
            }
        }
        return true;
    }
}
