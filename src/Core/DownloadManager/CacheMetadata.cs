using System;

namespace Core.DownloadManager
{
    /// <summary>
    /// The headers a cached or partially downloaded file was fetched with, stored as JSON beside the
    /// file so a later fetch can tell whether the remote file has changed.
    /// </summary>
    [Serializable]
    public class CacheMetadata
    {
        /// <summary>The URL or local path the file came from.</summary>
        public string Url;
        /// <summary>The "Last-Modified" header, or null.</summary>
        public string LastModified;
        /// <summary>The "ETag" header, or null.</summary>
        public string ETag;
        /// <summary>The "Content-Length" header in bytes, 0 when unknown.</summary>
        public long ContentLength;

        /// <summary>
        /// The metadata for a file fetched from url with the given headers.
        /// </summary>
        public static CacheMetadata FromHeaders(string url, HttpHeaderUtility.HeaderData headers)
        {
            return new CacheMetadata
            {
                Url = url,
                LastModified = headers?.LastModified,
                ETag = headers?.ETag,
                ContentLength = headers?.ContentLength ?? 0
            };
        }

        /// <summary>
        /// The headers the metadata was saved from, to compare with the remote file's.
        /// </summary>
        public HttpHeaderUtility.HeaderData ToHeaders()
        {
            return new HttpHeaderUtility.HeaderData { LastModified = LastModified, ETag = ETag, ContentLength = ContentLength };
        }
    }
}
