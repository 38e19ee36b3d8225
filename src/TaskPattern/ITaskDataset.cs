namespace TaskPattern
{
    /// <summary>
    /// Marker for a dataset of trial items.
    /// </summary>
    public interface ITaskDataset
    {
    }
}
