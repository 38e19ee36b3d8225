namespace BGC.Parameters.Algorithms;

/// <summary>
/// The algorithm a task configuration runs its trials with.
/// </summary>
public interface IAlgorithm : IPropertyGroup
{
    /// <summary>
    /// Whether the algorithm has no trial left to give.
    /// </summary>
    bool IsDone();
}
