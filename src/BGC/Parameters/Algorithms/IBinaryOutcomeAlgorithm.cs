namespace BGC.Parameters.Algorithms;

/// <summary>
/// An algorithm that moves on each trial's correct or incorrect outcome.
/// </summary>
public interface IBinaryOutcomeAlgorithm : IAlgorithm
{
    /// <summary>
    /// Puts the algorithm in its starting state at the given starting value.
    /// </summary>
    void Initialize(double initialValue);

    /// <summary>
    /// Records one trial's outcome.
    /// </summary>
    void SubmitTrialResult(bool correct);
}
