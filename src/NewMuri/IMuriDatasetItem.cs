namespace NewMuri
{
    /// <summary>
    /// Marker for one trial row of a MuriDataset.
    /// </summary>
    public interface IMuriDatasetItem
    {
    }
}
