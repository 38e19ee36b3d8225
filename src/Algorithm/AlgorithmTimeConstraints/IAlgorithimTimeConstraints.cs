namespace Algorithm.AlgorithmTimeConstraints;

/// <summary>
/// Marker for a time limit a stage puts on a task's item algorithm; datasets keep it for the task.
/// </summary>
public interface IAlgorithimTimeConstraints
{
}
