namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration given to <see cref="ITaskAlgorithm.Configure"/>.
    /// </summary>
    public interface ITaskAlgorithmConfig
    {
    }
}
