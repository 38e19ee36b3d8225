using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The Corsi lives algorithm: the sequence length is the difficulty, up after enough right
    /// answers, down with a life lost after enough wrong ones in a row.
    /// </summary>
    [PropertyChoiceTitle("Lives Algorithm", "CorsiLivesAlgorithm")]
    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Length", 2, 2, 10)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Length", 10, 2, 10)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose A Life", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Length", 2, 1, int.MaxValue)]
    public class CorsiLivesAlgorithm : LivesDifficultyAlgorithm, ICorsiBlocksAlgorithm
    {
    }
}
