using System.Threading.Tasks;
using Downloadable;

namespace Core.DownloadManager
{
    /// <summary>
    /// What the download manager tells the one who started a download, and asks them.
    /// </summary>
    public interface IDownloadManagerConfig
    {
        bool CheckForUpdates { get; set; }

        Task<bool> ConfirmDownloadSize(long totalSize);

        void ReportProgress(IDownloadable currentDownload, long currentDownloadProgress, long currentDownloadSize,
            long totalDownloadProgress, long totalDownloadSize);

        Task<bool> UnstableInternetRetry();

        void OnComplete();

        void OnError(DownloadManager.DownloadError downloadError, IDownloadable downloadable);
    }
}
