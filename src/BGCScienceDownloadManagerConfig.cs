/*
 * Connects the download manager's callbacks to modal dialogs and awaitable tasks.
 * ConfirmDownloadSize and UnstableInternetRetry each show a yes/no dialog and return a task that
 * the button response resolves. ReportProgress builds a text with sizes, percentages and ETA and
 * sends it either to the optional progress callback or to a cancelable modal. OnComplete and
 * OnError close the current modal and resolve the shared completion source behind
 * WaitForCompletionAsync: true on success, false on error with the details kept in properties.
 * Because SetResult throws if the result is already set, only one of OnComplete or OnError may
 * run, and only once.
 */
using Core.DownloadManager;
using System.Threading.Tasks;
using BGC.UI.Dialogs;
using System.Diagnostics;
using System;
using System.IO;
using Debug = UnityEngine.Debug;
using Downloadable;

public class BGCScienceDownloadManagerConfig : IDownloadManagerConfig
{
    /// <summary>
    /// Shared by OnComplete and OnError, and awaited through WaitForCompletionAsync.
    /// </summary>
    private readonly TaskCompletionSource<bool> _downloadCompletionSource = new();
    /// <summary>
    /// Started on the first ReportProgress call rather than at construction, so speed and ETA are
    /// measured from the first progress report.
    /// </summary>
    private Stopwatch _downloadTimer;
    /// <summary>
    /// When non-null, progress text goes here and no progress modal is shown.
    /// </summary>
    private readonly IProgress<string> _progressCallback;

    /// <summary>
    /// Set only by OnError, so it is meaningful only after the completion task has returned false.
    /// </summary>
    public DownloadManager.DownloadError DownloadError { get; private set; }
    public IDownloadable DownloadableError { get; private set; }
    public bool CheckForUpdates { get; set; }

    public BGCScienceDownloadManagerConfig(IProgress<string> progressCallback = null)
    {
        _progressCallback = progressCallback;
    }
    
    public Task<bool> WaitForCompletionAsync() => _downloadCompletionSource.Task;
    
    public Task<bool> ConfirmDownloadSize(long totalSize)
    {
        var tcs = new TaskCompletionSource<bool>();
        
        // Show confirmation dialog with size information
        string sizeMessage = GetReadableSize(totalSize);
        // For example, a total of 1,572,864 bytes reads "you will need to download 1.5 MB of
        // data".
        string message = $"To proceed with this study, you will need to download {sizeMessage} of data. Do you want to continue?";
        
        // Warning for large downloads on cellular data
        if (totalSize >= 50 * 1024 * 1024 && UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            // Added when the total is at least 50 MiB (52,428,800 bytes) and reachability is
            // anything other than local-area network, which includes both carrier data and no
            // connection.
            message += "\n\nWARNING: You are not currently connected to WiFi. Continue anyway?";
        }
        
        // The returned task stays pending until the user answers, because only this callback
        // resolves it.
        ModalDialog.ShowSimpleModal(
            ModalDialog.Mode.YES_NO,
            "Download Required",
            message,
            response =>
            {
                switch (response)
                {
                    case ModalDialog.Response.YES: tcs.SetResult(true); break;
                    case ModalDialog.Response.NO: tcs.SetResult(false); break;
                    // Any other response counts as a decline and is logged.
                    default:
                        Debug.LogError($"Unexpected {nameof(ModalDialog)}.{nameof(ModalDialog.Response)}: {response}");
                        tcs.SetResult(false);
                        break;
                }
            } 
        );
        
        return tcs.Task;
    }
    
    public void OnComplete()
    {
        // Dismisses whatever dialog is still showing, such as the last progress modal.
        ModalDialog.CloseCurrentModal();
        _downloadCompletionSource.SetResult(true);
    }
    
    public void OnError(DownloadManager.DownloadError downloadError, IDownloadable downloadable)
    {
        DownloadError = downloadError;
        DownloadableError = downloadable;
        ModalDialog.CloseCurrentModal();
        // Signal to the waiting operation that there was an error
        _downloadCompletionSource.SetResult(false);
    }
    
    public void ReportProgress(
        IDownloadable currentDownload,
        long currentDownloadProgress,
        long currentDownloadSize,
        long totalDownloadProgress, 
        long totalDownloadSize)
    {
        // Initialize timer on first progress update
        _downloadTimer ??= Stopwatch.StartNew();
    
        // Calculate progress percentages
        float currentProgress = (float)currentDownloadProgress / currentDownloadSize * 100;
        // For example, 25 of 100 bytes gives 25.0%.
        float overallProgress = (float)totalDownloadProgress / totalDownloadSize * 100;
    
        // Calculate download speed and ETA
        float elapsedSeconds = _downloadTimer.ElapsedMilliseconds / 1000f;
        // For example, 10 MB after 5 s gives 2 MB/s, so 30 MB remaining gives an ETA of 15 s.
        float downloadSpeed = totalDownloadProgress / elapsedSeconds; // bytes per second
        float remainingBytes = totalDownloadSize - totalDownloadProgress;
        // The ETA falls back to 0 when the speed is not positive.
        float eta = (downloadSpeed > 0) ? remainingBytes / downloadSpeed : 0;
    
        // Format file size information in human-readable format
        string fileSizeInfo = $"{GetReadableSize(currentDownloadProgress)} / {GetReadableSize(currentDownloadSize)} " +
                              $"({currentProgress:F1}%)";
    
        string totalSizeInfo = $"{GetReadableSize(totalDownloadProgress)} / {GetReadableSize(totalDownloadSize)} " +
                               $"({overallProgress:F1}%)";
    
        // Format time remaining
        string timeRemaining = FormatTimeSpan(eta);
        
        // Create a nicely formatted progress message with filename but not URL
        string displayName = string.IsNullOrEmpty(currentDownload.DisplayName) ? 
            Path.GetFileName(currentDownload.DownloadURL) : 
            currentDownload.DisplayName;
        
        // The name comes from DisplayName, or from the file-name part of the URL when DisplayName
        // is empty.
        string progressMessage = $"Downloading: {displayName}\n" +
                                $"Current File: {fileSizeInfo}\n" +
                                $"Total Progress: {totalSizeInfo}\n" +
                                $"ETA: {timeRemaining}";
        
        if (_progressCallback != null)
        {
            // The callback receives the same text that the modal would otherwise show.
            _progressCallback.Report(progressMessage);
        }
        else
        {
            // Update progress dialog
            ModalDialog.ShowCustomSimpleModal(
                "Downloading Content",
                progressMessage,
                "Cancel",
                string.Empty,
                string.Empty,
                response =>
                {
                    // CUSTOM_BUTTON_1 is the "Cancel" label passed first above, and it cancels
                    // every download through the manager's singleton; each progress update
                    // re-shows this modal.
                    if (response == ModalDialog.Response.CUSTOM_BUTTON_1)
                        DownloadManager.Instance.CancelDownloads();
                });
        }
    }
    
    public Task<bool> UnstableInternetRetry()
    {
        var retryTask = new TaskCompletionSource<bool>();
        
        // This follows the same pattern as ConfirmDownloadSize: the task resolves true only on
        // YES.
        ModalDialog.ShowSimpleModal(
            ModalDialog.Mode.YES_NO,
            "Download Error",
            "The download was interrupted. Would you like to retry?",
            response =>
            {
                switch (response)
                {
                    case ModalDialog.Response.YES: retryTask.SetResult(true); break;
                    case ModalDialog.Response.NO: retryTask.SetResult(false); break;
                    default:
                        UnityEngine.Debug.LogError($"Unexpected {nameof(ModalDialog)}.{nameof(ModalDialog.Response)}: {response}");
                        retryTask.SetResult(false);
                        break;
                }
            } 
        );
        
        return retryTask.Task;
    }
    
    // Helper method to convert bytes to human-readable format
    private string GetReadableSize(long bytes)
    {
        // Units stop at GB, so larger sizes stay in GB, for example "2048 GB".
        string[] sizes = { "B", "KB", "MB", "GB" };
        int order = 0;
        double size = bytes;
        
        // Tracing 1,572,864 bytes: it becomes 1536 KB, then 1.5 MB, and the loop stops below 1024.
        while (size >= 1024 && order < sizes.Length - 1)
        {
            order++;
            size = size / 1024;
        }
        
        // "0.##" prints at most two decimals and drops trailing zeros, for example "1.5 MB" or
        // "512 B".
        return $"{size:0.##} {sizes[order]}";
    }
    
    // Helper method to format timespan in a readable way
    private string FormatTimeSpan(float seconds)
    {
        // Negative or infinite seconds print as "Unknown".
        if (seconds < 0 || float.IsInfinity(seconds))
            return "Unknown";
            
        // For example, 3725 s splits into 1 h, 2 m and 5 s.
        int hours = (int)(seconds / 3600);
        int minutes = (int)((seconds % 3600) / 60);
        int secs = (int)(seconds % 60);
        
        // Leading zero units are omitted, so 45 s prints "45s" and 125 s prints "2m 5s".
        if (hours > 0)
            return $"{hours}h {minutes}m {secs}s";
        else if (minutes > 0)
            return $"{minutes}m {secs}s";
        else
            return $"{secs}s";
    }
}
