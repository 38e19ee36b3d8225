namespace BGC.Parameters.Algorithms;

/// <summary>
/// An algorithm that records which response was given on each trial rather than an outcome.
/// </summary>
public interface IResponseCollectionAlgorithm : IAlgorithm
{
    /// <summary>
    /// Puts the algorithm in its starting state.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Records one trial's response.
    /// </summary>
    void SubmitTrialResult(ResponseIndex response);
}
