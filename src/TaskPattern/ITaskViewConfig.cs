namespace TaskPattern
{
    /// <summary>
    /// Marker for the configuration a view presents from.
    /// </summary>
    public interface ITaskViewConfig
    {
    }
}
