namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// Starts at MinimumDifficulty with NumLives lives. MinimumCorrectToAdvance correct answers at a
/// level move one level up; NumConsecutiveIncorrectToLoseLife errors in a row cost a life and move
/// one level down. The run ends when the lives are gone or after MinCorrectAtMaxDifficultyToStop
/// correct answers at MaximumDifficulty.
/// </summary>
public abstract class LivesDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("NumLives")]
    public int NumLives { get; set; }

    [DisplayInputField("MinimumDifficulty")]
    public int MinimumDifficulty { get; set; }

    [DisplayInputField("MaximumDifficulty")]
    public int MaximumDifficulty { get; set; }

    [DisplayInputField("MinimumCorrectToAdvance")]
    public int MinimumCorrectToAdvance { get; set; }

    [DisplayInputField("NumConsecutiveIncorrectToLoseLife")]
    public int NumConsecutiveIncorrectToLoseLife { get; set; }

    [DisplayInputField("MinCorrectAtMaxDifficultyToStop")]
    public int MinCorrectAtMaxDifficultyToStop { get; set; }

    private int livesLeft;
    private int correctAtLevel;
    private int errorsInARow;

    public override void Initialize()
    {
        Difficulty = MinimumDifficulty;
        livesLeft = NumLives;
        correctAtLevel = 0;
        errorsInARow = 0;
    }

    /// <summary>
    /// The input replaces MinimumDifficulty as the starting level of this run.
    /// </summary>
    public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
    {
        Initialize();
        Difficulty = Clamp(input.StartingDifficulty, MinimumDifficulty, MaximumDifficulty);
    }

    public override bool SubmitTrialResult(bool correct)
    {
        if (correct)
        {
            errorsInARow = 0;
            correctAtLevel++;
            if (Difficulty >= MaximumDifficulty)
            {
                return correctAtLevel < MinCorrectAtMaxDifficultyToStop;
            }
            if (correctAtLevel >= MinimumCorrectToAdvance)
            {
                correctAtLevel = 0;
                Difficulty++;
            }
            return true;
        }

        if (++errorsInARow >= NumConsecutiveIncorrectToLoseLife)
        {
            errorsInARow = 0;
            correctAtLevel = 0;
            livesLeft--;
            Difficulty = Clamp(Difficulty - 1, MinimumDifficulty, MaximumDifficulty);
        }
        return livesLeft > 0;
    }
}
