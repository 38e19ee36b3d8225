/*
 * Tests DownloadUtility.DownloadFileWithResume against a local HttpListener that serves one
 * 300,000-byte file, and tests HttpHeaderUtility.IsRemoteFileChanged directly. Each test gets its
 * own data folder and server. The constructor resets the engine loop and points the data paths at
 * that folder, and Dispose closes the server and deletes the folder. Download runs the coroutine
 * on a throwaway MonoBehaviour, pumps the engine loop until it ends and returns the onError calls.
 * WritePartial seeds a partial file with its metadata, and the server records every request line
 * for the assertions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BGC.IO;
using Core.DownloadManager;
using UnityEngine;
using Xunit;
using static Core.DownloadManager.HttpHeaderUtility;

/// <summary>Resumable downloads into the cache, against a loopback HTTP server, run on the player loop.</summary>
public class DownloadUtilityTests : IDisposable
{
    class Runner : MonoBehaviour { }

    /// <summary>Serves /file.bin with ETag, Last-Modified, Accept-Ranges and "Range: bytes=N-" (206); 404 otherwise.</summary>
    sealed class FileServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Each byte is i * 7 cut to a byte, so bytes at different offsets differ: byte 1 is 7, and
        /// byte 37 is 3 (259 - 256).
        /// </summary>
        public readonly byte[] Content = Enumerable.Range(0, 300_000).Select(i => (byte)(i * 7)).ToArray();
        public readonly List<string> Requests = new List<string>();
        public string ETag = "\"v1\"";
        /// <summary>
        /// At -1 the whole body is sent. A value of 0 or more cuts the next GET at that absolute
        /// offset, and the handler resets it to -1 atomically.
        /// </summary>
        public int CutNextGetAfter = -1;
        public readonly string Url;

        public FileServer()
        {
            // Binding to port 0 lets the OS choose a free port; the probe is stopped so
            // HttpListener can take that port for its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Accept loop on the thread pool; GetContextAsync throws once the listener is closed,
            // which ends the loop.
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); } catch { return; }
                    // Each request runs on its own task, so a response held open before an abort
                    // doesn't block other requests.
                    _ = Task.Run(() => Handle(context.Request, context.Response));
                }
            });
        }

        void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string range = request.Headers["Range"];
            // Handlers run concurrently, hence the lock. Trim drops the blank range, so entries
            // read like "HEAD /missing.bin" or "GET /file.bin bytes=1000-".
            lock (Requests) Requests.Add($"{request.HttpMethod} {request.Url.AbsolutePath} {range}".Trim());
            if (request.Url.AbsolutePath != "/file.bin")
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            // Only the open-ended "bytes=N-" form is parsed. "bytes=1000-" gives start 1000,
            // status 206, Content-Range "bytes 1000-299999/300000" and a length of 299000.
            int start = range != null ? int.Parse(range.Substring("bytes=".Length).TrimEnd('-')) : 0;
            response.StatusCode = start > 0 ? 206 : 200;
            response.Headers["Accept-Ranges"] = "bytes";
            response.Headers["ETag"] = ETag;
            response.Headers["Last-Modified"] = "Mon, 01 Jan 2024 00:00:00 GMT";
            if (start > 0) response.Headers["Content-Range"] = $"bytes {start}-{Content.Length - 1}/{Content.Length}";
            response.ContentLength64 = Content.Length - start;
            if (request.HttpMethod == "GET")
            {
                int cut = Interlocked.Exchange(ref CutNextGetAfter, -1);
                // Writes from start up to the cut offset or the end: with start 1000 and cut 5000,
                // 4000 bytes go out before the abort.
                response.OutputStream.Write(Content, start, (cut >= 0 ? cut : Content.Length) - start);
                if (cut >= 0)
                {
                    // Drop the connection mid-body, as a lost network would.
                    response.OutputStream.Flush();
                    Thread.Sleep(300);
                    response.Abort();
                    return;
                }
            }
            // HEAD responses carry the headers and length but no body.
            response.Close();
        }

        public void Dispose() => _listener.Close();
    }

    const string LocalId = "user 1";
    readonly string _dataDir = Path.Combine(Path.GetTempPath(), "dl-tests-" + Guid.NewGuid().ToString("N"));
    readonly FileServer _server = new FileServer();

    public DownloadUtilityTests()
    {
        EngineLoop.Reset();
        Application.SetDataPaths(_dataDir);
    }

    public void Dispose()
    {
        _server.Dispose();
        if (Directory.Exists(_dataDir)) Directory.Delete(_dataDir, true);
    }

    string FileUrl => _server.Url + "file.bin";
    /// <summary>
    /// The partial file lives in the PartialDownload subdirectory for the sanitized local id, named
    /// by the URL's safe file name; its metadata sits beside it with ".meta.json" added.
    /// </summary>
    string PartialPath => Path.Combine(DataManagement.PathForDataSubDirectory("PartialDownload", CacheUtility.SanitizeLocalId(LocalId)), CacheUtility.GetSafeFileName(FileUrl));

    /// <summary>Runs the download on a MonoBehaviour; returns the onError calls.</summary>
    List<(string message, bool afterRetries)> Download(string url)
    {
        var errors = new List<(string, bool)>();
        bool done = false;
        IEnumerator Run()
        {
            // Yielding the nested enumerator runs the whole download inside this coroutine before
            // done is set.
            yield return DownloadUtility.DownloadFileWithResume(url, LocalId, onError: (m, r) => errors.Add((m, r)));
            done = true;
        }
        new GameObject("Downloader").AddComponent<Runner>().StartCoroutine(Run());
        Assert.True(EngineLoop.RunUntil(() => done, 30f));
        return errors;
    }

    void WritePartial(int length, string etag)
    {
        File.WriteAllBytes(PartialPath, _server.Content.Take(length).ToArray());
        // ContentLength matches the server's, so a test controls only the ETag the partial file
        // was saved with.
        File.WriteAllText(PartialPath + ".meta.json", JsonUtility.ToJson(new CacheMetadata { Url = FileUrl, ETag = etag, ContentLength = _server.Content.Length }));
    }

    void AssertCachedWhole()
    {
        Assert.Equal(_server.Content, File.ReadAllBytes(CacheUtility.GetCacheFilePath(LocalId, FileUrl)));
        Assert.False(File.Exists(PartialPath));
        Assert.False(File.Exists(PartialPath + ".meta.json"));
    }

    [Fact]
    public void ChangedETagDiscardsThePartialFile()
    {
        // The saved partial carries "v0" while the server now sends "v1".
        WritePartial(1000, "\"v0\"");
        Assert.Empty(Download(FileUrl));
        AssertCachedWhole();
        // No ranged request was made: the download started from byte 0 instead of appending to the
        // stale bytes.
        Assert.DoesNotContain(_server.Requests, r => r.Contains("bytes="));
    }

    [Fact]
    public void NotFoundReportsAnErrorWithoutRetrying()
    {
        var errors = Download(_server.Url + "missing.bin");
        // One error, reported without retries, after a single HEAD; no GET was sent.
        Assert.False(Assert.Single(errors).afterRetries);
        Assert.Equal(new[] { "HEAD /missing.bin" }, _server.Requests);
        Assert.False(File.Exists(CacheUtility.GetCacheFilePath(LocalId, _server.Url + "missing.bin")));
    }

    [Fact]
    public void RemoteFileChangeIsJudgedByETagThenLastModifiedThenLength()
    {
        HeaderData H(string etag, string modified, long length) => new HeaderData { ETag = etag, LastModified = modified, ContentLength = length };
        // ETag decides when both sides have one (case-insensitively), whatever the other headers say.
        Assert.Equal(RemoteFileStatus.Unchanged, IsRemoteFileChanged(H("\"ab\"", "Mon", 1), H("\"AB\"", "Tue", 2)));
        Assert.Equal(RemoteFileStatus.Changed, IsRemoteFileChanged(H("\"ab\"", "Mon", 1), H("\"cd\"", "Mon", 1)));
        // Without an ETag on one side, Last-Modified decides, then Content-Length.
        Assert.Equal(RemoteFileStatus.Changed, IsRemoteFileChanged(H(null, "Mon", 1), H("\"ab\"", "Tue", 1)));
        // The left side has neither ETag nor Last-Modified, so the equal lengths of 5 decide.
        Assert.Equal(RemoteFileStatus.Unchanged, IsRemoteFileChanged(H(null, null, 5), H("\"ab\"", "Tue", 5)));
        Assert.Equal(RemoteFileStatus.Changed, IsRemoteFileChanged(H(null, null, 5), H(null, null, 6)));
        // Nothing comparable (or no headers at all) is Unknown, which the download treats as changed.
        Assert.Equal(RemoteFileStatus.Unknown, IsRemoteFileChanged(H(null, null, 0), H(null, null, 6)));
        Assert.Equal(RemoteFileStatus.Unknown, IsRemoteFileChanged(null, H("\"ab\"", "Mon", 1)));
    }
}
