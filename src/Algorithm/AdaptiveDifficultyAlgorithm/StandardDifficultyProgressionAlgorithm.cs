namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// Level by level: each level runs TrialsPerLevel trials and is passed with at least
/// MinimumCorrectToAdvance correct. A pass moves one level up, a failure ends the run, and so does
/// a pass at MaximumDifficulty. Levels below AlwaysAdvancedToDifficulty are passed whatever the
/// answers. With ShortCircuiting a level ends as soon as its outcome is settled.
/// </summary>
public abstract class StandardDifficultyProgressionAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("StartingDifficulty")]
    public int StartingDifficulty { get; set; }

    [DisplayInputField("MaximumDifficulty")]
    public int MaximumDifficulty { get; set; }

    [DisplayInputField("TrialsPerLevel")]
    public int TrialsPerLevel { get; set; }

    [DisplayInputField("MinimumCorrectToAdvance")]
    public int MinimumCorrectToAdvance { get; set; }

    [DisplayInputField("AlwaysAdvancedToDifficulty")]
    public int AlwaysAdvancedToDifficulty { get; set; }

    [DisplayInputField("ShortCircuiting")]
    public bool ShortCircuiting { get; set; }

    private int correctCount;
    private int errorCount;

    /// <summary>
    /// The number of trials a level runs.
    /// </summary>
    protected virtual int LevelTrials => TrialsPerLevel;

    /// <summary>
    /// Whether the answers so far, with the given number of trials left, pass the level: true or
    /// false once that is certain, null while it is not.
    /// </summary>
    protected virtual bool? LevelOutcome(int correct, int errors, int remaining)
    {
        if (correct >= MinimumCorrectToAdvance)
        {
            return true;
        }
        return correct + remaining < MinimumCorrectToAdvance ? false : null;
    }

    public override void Initialize()
    {
        Difficulty = Clamp(StartingDifficulty, 1, MaximumDifficulty);
        correctCount = 0;
        errorCount = 0;
    }

    public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
    {
        Initialize();
        Difficulty = Clamp(input.StartingDifficulty, 1, MaximumDifficulty);
    }

    public override bool SubmitTrialResult(bool correct)
    {
        if (correct)
        {
            correctCount++;
        }
        else
        {
            errorCount++;
        }

        int remaining = LevelTrials - correctCount - errorCount;
        bool always = Difficulty < AlwaysAdvancedToDifficulty;
        bool? outcome = always ? (remaining <= 0 ? true : null) : LevelOutcome(correctCount, errorCount, remaining);
        if (outcome == null || (remaining > 0 && !ShortCircuiting))
        {
            return true;
        }

        correctCount = 0;
        errorCount = 0;
        if (outcome == false || Difficulty >= MaximumDifficulty)
        {
            return false;
        }
        Difficulty++;
        return true;
    }
}
