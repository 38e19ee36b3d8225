using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Core.DownloadManager
{
    public static class HttpHeaderUtility
    {
        /// <summary>
        /// Normalized cache headers. For local paths these are synthesized from the file system,
        /// and AllHeaders is then empty.
        /// </summary>
        public class HeaderData
        {
            public string LastModified { get; set; }  // "Last-Modified" header
            public string ETag { get; set; }          // Optional "ETag" header
            public long ContentLength { get; set; }   // "Content-Length" header in bytes
            public Dictionary<string, string> AllHeaders { get; set; }  // All response headers
        }

        /// <summary>
        /// Performs an HTTP HEAD request to get all response headers.
        /// </summary>
        public static IEnumerator GetRemoteHeaders(string url, Action<HeaderData, UnityWebRequest.Result> onComplete)
        {
            // Handle local paths by reading file headers via System.IO
            if (!DownloadUtility.IsUrl(url))
            {
                HeaderData localHeaders = DownloadUtility.GetLocalFileHeaders(url);
                onComplete?.Invoke(localHeaders, localHeaders != null ? UnityWebRequest.Result.Success : UnityWebRequest.Result.ConnectionError);
                yield break;
            }

            using UnityWebRequest request = UnityWebRequest.Head(url);

            // Send the HEAD request
            yield return request.SendWebRequest();

            // Only connection and protocol errors produce null. Other non-success results still
            // yield header data.
            if (request.result == UnityWebRequest.Result.ConnectionError || request.result == UnityWebRequest.Result.ProtocolError)
            {
                Debug.LogError($"Error retrieving headers from {url}: {request.error}");
                onComplete?.Invoke(null, request.result);
            }
            else
            {
                var headerData = new HeaderData
                {
                    LastModified = request.GetResponseHeader("Last-Modified"),
                    ETag = request.GetResponseHeader("ETag")
                };

                // Parse Content-Length
                string contentLengthStr = request.GetResponseHeader("Content-Length");
                // A missing or unparsable Content-Length becomes 0, which later comparisons treat
                // as "unknown length".
                if (!string.IsNullOrEmpty(contentLengthStr) && long.TryParse(contentLengthStr, out long contentLength))
                {
                    headerData.ContentLength = contentLength;
                }
                else
                {
                    headerData.ContentLength = 0;
                }

                // Store all headers
                headerData.AllHeaders = request.GetResponseHeaders();

                onComplete?.Invoke(headerData, request.result);
            }
        }

        public enum RemoteFileStatus
        {
            /// <summary>
            /// The remote file has not changed based on cache headers
            /// </summary>
            Unchanged = 0,
            /// <summary>
            /// The remote file has changed based on cache headers
            /// </summary>
            Changed = 1,
            /// <summary>
            /// Unable to determine if file changed (missing cache headers)
            /// </summary>
            Unknown = 2 // e.g., missing cache headers to compare
        }


        /// <summary>
        /// Determines if a remote file has changed by comparing cached and current headers.
        /// </summary>
        public static RemoteFileStatus IsRemoteFileChanged(HeaderData cached, HeaderData remote)
        {
            if (cached == null || remote == null)
            {
                return RemoteFileStatus.Unknown; // Missing headers, can't determine
            }

            // Compare ETag first (most reliable for server-side changes)
            if (!string.IsNullOrEmpty(cached.ETag) && !string.IsNullOrEmpty(remote.ETag))
            {
                // This comparison is case-insensitive, so ETags differing only in letter case
                // count as equal, and weak "W/" prefixes are not stripped.
                if (!cached.ETag.Equals(remote.ETag, StringComparison.InvariantCultureIgnoreCase))
                {
                    return RemoteFileStatus.Changed;
                }
                return RemoteFileStatus.Unchanged;
            }

            // Fall back to Last-Modified if ETag not available
            if (!string.IsNullOrEmpty(cached.LastModified) && !string.IsNullOrEmpty(remote.LastModified))
            {
                if (!cached.LastModified.Equals(remote.LastModified, StringComparison.InvariantCultureIgnoreCase))
                {
                    return RemoteFileStatus.Changed;
                }
                return RemoteFileStatus.Unchanged;
            }

            // If we only have Content-Length, use it as fallback (weak check)
            if (cached.ContentLength != 0 && remote.ContentLength != 0)
            {
                if (cached.ContentLength != remote.ContentLength)
                {
                    return RemoteFileStatus.Changed;
                }
                return RemoteFileStatus.Unchanged;
            }

            return RemoteFileStatus.Unknown;
        }
    }
}
