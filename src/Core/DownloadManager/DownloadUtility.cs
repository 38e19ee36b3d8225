using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BGC.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Core.DownloadManager
{
    /// <summary>
    /// Helpers for fetching files into the cache. Sources can be URLs or local paths, and local
    /// paths get synthetic headers so both kinds go through the same change-detection and resume
    /// logic.
    /// </summary>
    public static class DownloadUtility
    {
        /// <summary>
        /// Checks if the given path is a URL.
        /// </summary>
        public static bool IsUrl(string path)
        {
            return path.Contains("://");
        }

        /// <summary>
        /// Builds headers for a local file or directory so it can be compared like a remote
        /// resource. Returns null when the path does not exist, which the header fetch reports as a
        /// ConnectionError.
        /// </summary>
        public static HttpHeaderUtility.HeaderData GetLocalFileHeaders(string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return null;
            }

            var headerData = new HttpHeaderUtility.HeaderData
            {
                AllHeaders = new Dictionary<string, string>()
            };

            if (File.Exists(path))
            {
                // Handle file
                FileInfo fileInfo = new FileInfo(path);
                // The "r" format is RFC1123, which matches the shape of an HTTP Last-Modified
                // header.
                headerData.LastModified = fileInfo.LastWriteTimeUtc.ToString("r");
                headerData.ContentLength = fileInfo.Length;
                // The quoted hash mimics a quoted HTTP ETag, so it compares equal to the quoted
                // directory ETag format below.
                headerData.ETag = CalculateFileHash(path);
            }
            else
            {
                // Handle directory
                FileInfo[] files = new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories)
                    .OrderBy(f => f.FullName).ToArray();// Order by full path for consistent hashing

                // An empty directory gives a length of 0, but Max throws on an empty sequence, so
                // a directory with no files makes this method throw.
                headerData.ContentLength = files.Sum(f => f.Length);
                headerData.LastModified = files.Max(f => f.LastWriteTimeUtc).ToString("r");

                // Calculate directory hash by combining hashes of all files
                using (MD5 md5 = MD5.Create())
                {
                    List<byte> combinedHashes = new List<byte>();
                    // For each file, both the hash of its relative path and the hash of its
                    // content hash are appended. Renaming, adding, removing or editing any file
                    // therefore changes the final ETag.
                    foreach (FileInfo file in files)
                    {
                        // Include relative path in hash to detect file renames
                        string relativePath = file.FullName.Substring(path.Length).TrimStart('\\', '/');
                        byte[] pathBytes = Encoding.UTF8.GetBytes(relativePath);
                        combinedHashes.AddRange(md5.ComputeHash(pathBytes));

                        // The hash is unquoted here so that quoting only affects the outer ETag,
                        // not the combined bytes.
                        string fileHash = CalculateFileHash(file.FullName, false);
                        byte[] hashBytes = Encoding.UTF8.GetBytes(fileHash);
                        combinedHashes.AddRange(md5.ComputeHash(hashBytes));
                    }

                    // Hash the combined hashes
                    byte[] finalHash = md5.ComputeHash(combinedHashes.ToArray());
                    // Each file contributes 32 bytes (two 16-byte MD5 digests), so 3 files give 96
                    // bytes, hashed again into one 32-hex-digit ETag.
                    headerData.ETag = $"\"{BitConverter.ToString(finalHash).Replace("-", "").ToLowerInvariant()}\"";
                }
            }

            return headerData;
        }

        /// <summary>
        /// Returns lowercase hex MD5 of the file contents, for example 32 characters, wrapped in
        /// double quotes unless addQuotes is false.
        /// </summary>
        private static string CalculateFileHash(string filePath, bool addQuotes = true)
        {
            using (MD5 md5 = MD5.Create())
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    byte[] hashBytes = md5.ComputeHash(stream);
                    string hash = BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
                    return addQuotes ? $"\"{hash}\"" : hash;
                }
            }
        }

        /// <summary>
        /// Downloads a file from the specified URL using resumable download.
        /// </summary>
        /// <param name="url">The file URL to download</param>
        /// <param name="localId">Local ID to save the cache</param>
        /// <param name="progressCallback">Optional callback for download progress updates</param>
        /// <param name="maxRetries">Maximum number of retry attempts</param>
        /// <param name="initialDelay">Initial delay in seconds before first retry</param>
        /// <param name="backoffMultiplier">Multiplier for exponential backoff</param>
        /// <param name="onError">Optional callback when all retries fail. Parameters: (errorMessage, isAfterRetries)</param>
        /// <returns>Coroutine that completes when download is done. The file is saved to cache with the specified localId.</returns>
        public static IEnumerator DownloadFileWithResume(string url, string localId,
            System.Action<long> progressCallback = null, int maxRetries = 3,
            float initialDelay = 1f, float backoffMultiplier = 2f, System.Action<string, bool> onError = null)
        {
            int retryCount = 0;
            bool downloadComplete = false;
            string errorMessage = "";

            // Force the Storage Partial download directories to be sanitized localId
            localId = CacheUtility.SanitizeLocalId(localId);
            string partialDownloadDirectory = DataManagement.PathForDataSubDirectory("PartialDownload", localId);

            try
            {
                if (!Directory.Exists(partialDownloadDirectory))
                {
                    Directory.CreateDirectory(partialDownloadDirectory);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = "Failed to create partial download directory: " + e.Message;
                onError?.Invoke(errorMessage, false);
                yield break;
            }

            // Use sanitized URL as filename to avoid truncation issues
            string safeFileName = CacheUtility.GetSafeFileName(url);
            string filePath = Path.Combine(partialDownloadDirectory, safeFileName);
            // The metadata sidecar stores the headers seen when the partial file was started.
            // Resume is only allowed when both the partial file and this sidecar exist.
            string metadataFilePath = filePath + ".meta.json";

            HttpHeaderUtility.HeaderData remoteHeaders = null;
            UnityWebRequest.Result remoteHeadersResult = UnityWebRequest.Result.Success;

            // Get local file size, or 0 if file doesn't exist
            long localFileSize = 0;

            try
            {
                localFileSize = File.Exists(filePath) ? new FileInfo(filePath).Length : 0;
            }
            catch (System.Exception e)
            {
                Debug.LogWarning($"Failed to get local file size: {e.Message}. Starting fresh download.");
                localFileSize = 0;
            }

            // retryCount is incremented before the delay, so the first wait is initialDelay *
            // multiplier, for example 1 * 2 = 2 seconds, then 4, then 8. With maxRetries = 3, at
            // most 4 consecutive no-progress passes run.
            while (!downloadComplete && retryCount <= maxRetries)
            {
                // Track file size BEFORE this attempt to detect progress
                long previousFileSize = localFileSize;

                // Get remote headers first
                yield return HttpHeaderUtility.GetRemoteHeaders(url, (headerData, result) =>
                {
                    remoteHeaders = headerData;
                    remoteHeadersResult = result;
                });

                // remoteHeaders is overwritten each pass, so a failed fetch never reuses headers
                // from an earlier pass.
                if (remoteHeaders == null)
                {
                    // Distinguish network errors (should retry) from protocol errors (HTTP error codes that shouldn't retry)
                    if (remoteHeadersResult == UnityWebRequest.Result.ConnectionError)
                    {
                        // Network error - treat as retryable
                        errorMessage = $"Failed to retrieve remote headers for {url}.";
                        Debug.LogError(errorMessage + " Retrying network error...");
                        retryCount++;
                        yield return new WaitForSeconds(initialDelay * Mathf.Pow(backoffMultiplier, retryCount));
                        continue;
                    }
                    else
                    {
                        // Protocol error (404, 500, etc.) - server responded but with error, shouldn't retry
                        errorMessage = $"Failed to retrieve remote headers for {url}. Result={remoteHeadersResult}";
                        Debug.LogError(errorMessage);
                        break;
                    }
                }

                // Check if server supports byte ranges
                bool serverSupportsResume = remoteHeaders.AllHeaders.TryGetValue("Accept-Ranges", out string acceptRanges) &&
                                            acceptRanges.ToLowerInvariant() == "bytes";

                // Resume only if the cached metadata shows the remote file is unchanged
                bool canResume = false;

                if (serverSupportsResume)
                {
                    try
                    {
                        if (File.Exists(filePath) && File.Exists(metadataFilePath))
                        {
                            // Get local file size directly from file system (more reliable than metadata)
                            localFileSize = new FileInfo(filePath).Length;

                            // Check if remote file has changed
                            CacheMetadata savedMetadata = JsonUtility.FromJson<CacheMetadata>(File.ReadAllText(metadataFilePath));
                            var cachedHeaders = new HttpHeaderUtility.HeaderData
                            {
                                LastModified = savedMetadata.LastModified,
                                ETag = savedMetadata.ETag,
                                ContentLength = savedMetadata.ContentLength
                            };

                            HttpHeaderUtility.RemoteFileStatus remoteFileStatus =
                                HttpHeaderUtility.IsRemoteFileChanged(cachedHeaders, remoteHeaders);
                            // Unknown is treated like Changed: the partial file is discarded
                            // rather than risk appending mismatched bytes.
                            if (remoteFileStatus == HttpHeaderUtility.RemoteFileStatus.Unchanged)
                            {
                                canResume = true;
                            }
                            else
                            {
                                Debug.Log("Remote file has changed. Deleting existing partial download and metadata.");
                                File.Delete(filePath);
                                File.Delete(metadataFilePath);
                                localFileSize = 0;
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogWarning($"Error checking metadata: {e.Message}. Starting fresh download.");
                        try
                        {
                            if (File.Exists(filePath)) File.Delete(filePath);
                            if (File.Exists(metadataFilePath)) File.Delete(metadataFilePath);
                        }
                        catch (System.Exception cleanupEx)
                        {
                            Debug.LogError($"Failed to clean up partial files: {cleanupEx.Message}");
                        }
                        localFileSize = 0;
                        canResume = false;
                    }
                }
                else
                {
                    Debug.LogError("Server does not support byte range requests. Cannot resume download.");
                    canResume = false;
                    // Clean up partial files since resume is not possible
                    if (File.Exists(filePath)) File.Delete(filePath);
                    if (File.Exists(metadataFilePath)) File.Delete(metadataFilePath);
                    localFileSize = 0; // Reset to start fresh
                }

                // Validate local file size doesn't exceed remote size
                if (localFileSize > remoteHeaders.ContentLength)
                {
                    Debug.LogError($"Local file size ({localFileSize}) exceeds remote content length ({remoteHeaders.ContentLength}). Deleting local file.");
                    try
                    {
                        File.Delete(filePath);
                        File.Delete(metadataFilePath);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogWarning($"Failed to clean up partial files: {e.Message}");
                    }
                    localFileSize = 0;
                }

                // Check if download is already complete
                if (localFileSize == remoteHeaders.ContentLength)
                {
                    downloadComplete = true;
                    break; // File already complete
                }

                // Prepare for download (either resume or fresh)
                bool needsResume = canResume && localFileSize > 0;
                if (!needsResume) File.WriteAllText(metadataFilePath, JsonUtility.ToJson(CacheMetadata.FromHeaders(url, remoteHeaders)));

                // PERIODIC PROGRESS UPDATE BLOCK
                UnityWebRequest request = UnityWebRequest.Get(url);
                request.downloadHandler = new DownloadHandlerFile(filePath, needsResume);

                // Set range header for resumable download
                if (needsResume)
                {
                    request.SetRequestHeader("Range", $"bytes={localFileSize}-");
                }

                // Send the actual GET request
                var operation = request.SendWebRequest();

                // Yield periodically to report progress without overwhelming the main thread
                float lastProgress = Time.time - 1f;
                while (!operation.isDone)
                {
                    if (Time.time - lastProgress > 0.5f) // Check twice a second
                    {
                        lastProgress = Time.time;
                        // Reported progress is the total byte count including the
                        // already-downloaded prefix, not the bytes from this request alone.
                        progressCallback?.Invoke((long)request.downloadedBytes + localFileSize);
                    }
                    yield return null;
                }
                // END PERIODIC PROGRESS UPDATE BLOCK

                bool shouldRetry = false;

                if (request.result == UnityWebRequest.Result.ConnectionError)
                {
                    errorMessage = $"Network error downloading file from {url}: {request.error}.";
                    Debug.LogError(errorMessage + " Retrying...");
                    shouldRetry = true;
                }
                else if (request.result == UnityWebRequest.Result.ProtocolError)
                {
                    long responseCode = request.responseCode;

                    // Handle 416 Range Not Satisfiable specifically
                    if (localFileSize > 0 && responseCode == 416)
                    {
                        Debug.LogWarning("Received 416 Range Not Satisfiable error. Restarting download from beginning.");
                        try
                        {
                            if (File.Exists(filePath)) File.Delete(filePath);
                            if (File.Exists(metadataFilePath)) File.Delete(metadataFilePath);
                        }
                        catch (System.Exception e)
                        {
                            Debug.LogWarning($"Failed to clean up partial files after 416 error: {e.Message}");
                        }
                        localFileSize = 0;
                        shouldRetry = true;
                    }
                    // Don't retry on client error 4xx (except 416 handled above)
                    else if (responseCode >= 400 && responseCode < 500)
                    {
                        errorMessage = $"Server error {responseCode} downloading file from {url}. Not retrying.";
                        Debug.LogError(errorMessage);
                        break;
                    }
                    // Retry on 5xx and other protocol errors
                    else
                    {
                        errorMessage = $"Protocol error downloading file from {url}: {request.error}.";
                        Debug.LogError(errorMessage + " Retrying...");
                        shouldRetry = true;
                    }
                }
                else if (request.result != UnityWebRequest.Result.Success)
                {
                    errorMessage = $"Failed to download file from {url}: {request.error}";
                    Debug.LogError(errorMessage);
                    break; // Don't retry on other error types
                }

                if (shouldRetry)
                {
                    // Check if we made progress by comparing file size after this attempt
                    if (serverSupportsResume)
                    {
                        // Actively get current file size from file system
                        long currentFileSize = File.Exists(filePath) ? new FileInfo(filePath).Length : 0;

                        if (currentFileSize > previousFileSize)
                        {
                            Debug.Log($"Progress detected (from {previousFileSize} to {currentFileSize} bytes). Resetting retry counter.");
                            // Resetting on progress means retries limit consecutive stalled
                            // attempts, not total attempts, so a slow but advancing download never
                            // runs out of retries.
                            retryCount = 0;
                            localFileSize = currentFileSize; // Update for next iteration
                        }
                        else
                        {
                            retryCount++;
                        }
                    }
                    else
                    {
                        // No resume support - always consume retry on failure
                        retryCount++;
                    }

                    yield return new WaitForSeconds(initialDelay * Mathf.Pow(backoffMultiplier, retryCount));
                    continue; // Continue outer retry loop
                }

                // Success - exit retry loop
                downloadComplete = true;
            } // End of while retry loop

            if (!downloadComplete)
            {
                // Differentiate between retry exhaustion vs non-retryable failure
                if (retryCount >= maxRetries)
                {
                    Debug.LogError($"Failed to download file from {url} after {retryCount} consecutive no-progress attempts. Last error: {errorMessage}");
                }
                else
                {
                    Debug.LogError($"Failed to download file from {url}: {errorMessage}");
                }
                onError?.Invoke(errorMessage, retryCount >= maxRetries);
            }
            else
            {
                // Download completed successfully. Save to cache using the provided localId.
                try
                {
                    // The whole file is loaded into memory before caching.
                    byte[] fileBytes = File.ReadAllBytes(filePath);
                    // Partial files are deleted only after this succeeds, so a caching failure
                    // leaves the complete download on disk.
                    CacheUtility.SaveCache(localId, url, fileBytes, remoteHeaders);
                    // Clean up partial files only after successful save
                    Debug.Log($"'{url}' cached successfully.");

                    try
                    {
                        File.Delete(filePath);
                        File.Delete(metadataFilePath);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogWarning($"Failed to clean up partial download files: {e.Message}");
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError($"Failed to cache downloaded file: {e.Message}");
                    // Keep partial files for potential manual recovery
                    onError?.Invoke("Download succeeded but caching failed: " + e.Message, false);
                }
            }
        }
    }
}
