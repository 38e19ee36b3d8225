namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// A difficulty level that moves with the participant's results: Initialize starts it, each trial's
/// result is submitted, and Difficulty is the level the next trial is built at.
/// </summary>
public interface IAdaptiveDifficultyAlgorithm : IPropertyGroup
{
    /// <summary>
    /// The outcome of one trial.
    /// </summary>
    enum TrialResult
    {
        Correct,
        Incorrect
    }

    /// <summary>
    /// A value given to the algorithm from outside its settings before a run.
    /// </summary>
    class AdaptiveDifficultyAlgorithmInput
    {
        /// <summary>
        /// The level the run starts at.
        /// </summary>
        public int StartingDifficulty { get; }

        public AdaptiveDifficultyAlgorithmInput(int startingDifficulty)
        {
            StartingDifficulty = startingDifficulty;
        }
    }

    /// <summary>
    /// The level the next trial is built at.
    /// </summary>
    int Difficulty { get; }

    /// <summary>
    /// Puts the algorithm in its starting state.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Applies a value given from outside the algorithm's settings, such as a starting level.
    /// </summary>
    void ApplyAlgorithmInput(AdaptiveDifficultyAlgorithmInput input);

    /// <summary>
    /// Records one trial's outcome and moves the level; false when no trial is to follow.
    /// </summary>
    bool SubmitTrialResult(bool correct);

    /// <summary>
    /// Records one trial's outcome and moves the level; false when no trial is to follow.
    /// </summary>
    bool SubmitTrialResult(TrialResult result);
}
