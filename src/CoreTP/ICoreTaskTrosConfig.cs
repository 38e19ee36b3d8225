namespace CoreTP
{
    /// <summary>
    /// Marker for the settings of a task's instruction screens, such as which pages to show.
    /// </summary>
    public interface ICoreTaskTrosConfig
    {
    }
}
