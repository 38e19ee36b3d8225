using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Downloadable;
using TaskPattern;
using UnityEngine;

namespace Core.DownloadManager
{
    /// <summary>
    /// Fetches the files a battery or study needs into the download cache of a local id: asks each
    /// file's size (HEAD), leaves out those already cached (unless the config checks for updates
    /// and the file has changed), has the config confirm the total size, then downloads the ready
    /// files and after them the dependent ones with DownloadUtility (resuming partial files),
    /// reporting the bytes received. A download that keeps failing on the network is offered again
    /// through the config's retry prompt. The config hears the end: OnComplete, or OnError once.
    /// One set of downloads runs at a time; starting another cancels the first.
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

        private Coroutine running;
        private IDownloadManagerConfig runningConfig;
        private IDownloadable currentDownload;

        public void StartDownloads(List<IDownloadable> readyToDownload, List<IDownloadable> dependentDownloads,
            string localId, IDownloadManagerConfig config)
        {
            CancelDownloads();
            List<IDownloadable> all = readyToDownload.Concat(dependentDownloads).ToList();
            if (all.Count == 0)
            {
                config.OnComplete();
                return;
            }
            if (string.IsNullOrWhiteSpace(localId))
            {
                Debug.LogError("Downloads need a local id for their cache.");
                config.OnError(DownloadError.DownloadFailed, all[0]);
                return;
            }
            runningConfig = config;
            running = TaskPatternCoroutineHost.Run(Download(all, localId, config));
        }

        /// <summary>
        /// Stops the running downloads and tells their config they were cancelled; a partial file
        /// stays to be resumed by a later start.
        /// </summary>
        public void CancelDownloads()
        {
            if (running == null)
            {
                return;
            }
            TaskPatternCoroutineHost.Stop(running);
            running = null;
            runningConfig.OnError(DownloadError.Cancelled, currentDownload);
        }

        public static string GetStandardErrorMessage(DownloadError downloadError, IDownloadable downloadable)
        {
            string name = downloadable == null ? "a required file"
                : $"\"{(string.IsNullOrEmpty(downloadable.DisplayName) ? Path.GetFileName(downloadable.DownloadURL) : downloadable.DisplayName)}\"";
            return downloadError == DownloadError.Cancelled
                ? "The download was cancelled."
                : $"Downloading {name} failed. Check the connection and try again.";
        }

        private IEnumerator Download(List<IDownloadable> downloads, string localId, IDownloadManagerConfig config)
        {
            var needed = new List<(IDownloadable download, long size)>();
            foreach (IDownloadable download in downloads)
            {
                HttpHeaderUtility.HeaderData headers = null;
                yield return HttpHeaderUtility.GetRemoteHeaders(download.DownloadURL, (data, result) => headers = data);
                if (!IsCurrent(localId, download.DownloadURL, headers, config.CheckForUpdates))
                {
                    needed.Add((download, headers?.ContentLength ?? 0));
                }
            }

            long total = needed.Sum(entry => entry.size);
            if (total > 0)
            {
                Task<bool> confirmed = config.ConfirmDownloadSize(total);
                yield return new WaitUntil(() => confirmed.IsCompleted);
                if (!confirmed.Result)
                {
                    End(config, DownloadError.Cancelled, null);
                    yield break;
                }
            }

            long done = 0;
            foreach ((IDownloadable download, long size) in needed)
            {
                currentDownload = download;
                while (true)
                {
                    bool failed = false, afterRetries = false;
                    long before = done;
                    yield return DownloadUtility.DownloadFileWithResume(download.DownloadURL, localId,
                        received => config.ReportProgress(download, received, size, before + received, total),
                        onError: (message, exhausted) => (failed, afterRetries) = (true, exhausted));
                    if (!failed)
                    {
                        break;
                    }
                    Task<bool> retry = afterRetries ? config.UnstableInternetRetry() : Task.FromResult(false);
                    yield return new WaitUntil(() => retry.IsCompleted);
                    if (!retry.Result)
                    {
                        End(config, DownloadError.DownloadFailed, download);
                        yield break;
                    }
                }
                done += size;
                config.ReportProgress(download, size, size, done, total);
            }
            End(config, DownloadError.None, null);
        }

        /// <summary>
        /// Whether the cache already holds the file: any cached copy, or with checkForUpdates one
        /// whose saved headers match the remote ones.
        /// </summary>
        private static bool IsCurrent(string localId, string url, HttpHeaderUtility.HeaderData remote, bool checkForUpdates)
        {
            string cached = CacheUtility.GetCacheFilePath(localId, url);
            if (!File.Exists(cached))
            {
                return false;
            }
            if (!checkForUpdates)
            {
                return true;
            }
            string metadataPath = CacheUtility.GetCacheMetadataPath(localId, url);
            if (remote == null || !File.Exists(metadataPath))
            {
                return false;
            }
            CacheMetadata saved = JsonUtility.FromJson<CacheMetadata>(File.ReadAllText(metadataPath));
            return HttpHeaderUtility.IsRemoteFileChanged(saved.ToHeaders(), remote) == HttpHeaderUtility.RemoteFileStatus.Unchanged;
        }

        private void End(IDownloadManagerConfig config, DownloadError error, IDownloadable download)
        {
            running = null;
            currentDownload = null;
            if (error == DownloadError.None)
            {
                config.OnComplete();
            }
            else
            {
                config.OnError(error, download);
            }
        }
    }
}
