using System.Collections;
using System.Collections.Generic;
using Downloadable;
using TaskPattern;

namespace Core.DownloadManager
{
    /// <summary>
    /// Fetches the files a battery or study needs into the download cache (DownloadUtility, with
    /// resume), the ready ones first and then those that depend on them, and reports the end to the
    /// config that started it.
    /// </summary>
    public class DownloadManager
    {
        public enum DownloadError
        {
            None,
            Cancelled,
            DownloadFailed
        }

        public static DownloadManager Instance { get; } = new DownloadManager();

        private bool cancelRequested;

        public void StartDownloads(List<IDownloadable> readyToDownload, List<IDownloadable> dependentDownloads,
            string localId, IDownloadManagerConfig config)
        {
            cancelRequested = false;
            List<IDownloadable> all = new List<IDownloadable>(readyToDownload);
            all.AddRange(dependentDownloads);
            if (all.Count == 0)
            {
                config.OnComplete();
                return;
            }
            TaskPatternCoroutineHost.Run(Download(all, localId, config));
        }

        public void CancelDownloads()
        {
            cancelRequested = true;
        }

        public static string GetStandardErrorMessage(DownloadError downloadError, IDownloadable downloadable)
        {
            string name = downloadable == null ? "a required file" : $"\"{downloadable.DisplayName ?? downloadable.DownloadURL}\"";
            return downloadError == DownloadError.Cancelled
                ? "The download was cancelled."
                : $"Downloading {name} failed. Check the connection and try again.";
        }

        private IEnumerator Download(List<IDownloadable> downloads, string localId, IDownloadManagerConfig config)
        {
            foreach (IDownloadable current in downloads)
            {
                bool failed = false;
                yield return DownloadUtility.DownloadFileWithResume(current.DownloadURL, localId,
                    onError: (message, afterRetries) => failed = true);
                if (cancelRequested || failed)
                {
                    config.OnError(cancelRequested ? DownloadError.Cancelled : DownloadError.DownloadFailed, current);
                    yield break;
                }
            }
            config.OnComplete();
        }
    }
}
