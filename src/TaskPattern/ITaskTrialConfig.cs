namespace TaskPattern
{
    /// <summary>
    /// Marker for the per-trial configuration given to <see cref="ITaskTrial.Configure"/>.
    /// </summary>
    public interface ITaskTrialConfig
    {
    }
}
