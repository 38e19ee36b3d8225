namespace Downloadable
{
    /// <summary>
    /// A file that a battery needs and the download manager fetches before the battery runs.
    /// </summary>
    public interface IDownloadable
    {
        /// <summary>
        /// The name progress messages show; empty shows the URL's file name.
        /// </summary>
        string DisplayName { get; }

        string DownloadURL { get; }
    }
}
