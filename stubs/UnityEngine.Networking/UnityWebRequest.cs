// Stand-in for UnityEngine.Networking.UnityWebRequest and UnityWebRequestAsyncOperation (Unity engine): real HTTP
// through System.Net.Http.HttpClient on a background task (file:// URLs read the local file), finished on the player loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>One HTTP request. The body goes to the download handler as it arrives; result, code and headers
    /// are set on the player-loop frame after the transfer ends, when the operation becomes done.</summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        private static readonly HttpClient s_Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        private static readonly HashSet<UnityWebRequest> s_Pending = new HashSet<UnityWebRequest>();

        private readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> _responseHeaders;
        private CancellationTokenSource _cancel;
        private Task<Outcome> _task;
        private UnityWebRequestAsyncOperation _operation;
        private long _downloaded;
        private long _expected = -1;

        private sealed class Outcome
        {
            public Result Result;
            public long Code;
            public string Error;
            public Dictionary<string, string> Headers;
        }

        static UnityWebRequest() => EngineLoop.OnReset += () => { foreach (var r in s_Pending.ToArray()) r.Abort(); };

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        /// <summary>A GET request whose body is kept in a DownloadHandlerBuffer.</summary>
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

        /// <summary>A HEAD request (headers only, no download handler).</summary>
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, "HEAD");

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        /// <summary>Seconds before the request is abandoned as a connection error; 0 waits for ever.</summary>
        public int timeout { get; set; }

        public Result result { get; private set; } = Result.InProgress;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public ulong downloadedBytes => (ulong)Interlocked.Read(ref _downloaded);

        /// <summary>Fraction of the body received: 0..1, or 0.5 while the length is unknown.</summary>
        public float downloadProgress
        {
            get
            {
                if (isDone) return 1f;
                long expected = Interlocked.Read(ref _expected);
                return expected > 0 ? Mathf.Clamp01((float)downloadedBytes / expected) : _task == null ? 0f : 0.5f;
            }
        }

        public void SetRequestHeader(string name, string value)
        {
            if (_task != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request headers cannot be altered");
            _requestHeaders[name] = value;
        }

        /// <summary>The response header (any case), or null.</summary>
        public string GetResponseHeader(string name) =>
            _responseHeaders != null && name != null && _responseHeaders.TryGetValue(name, out string v) ? v : null;

        public Dictionary<string, string> GetResponseHeaders() =>
            _responseHeaders == null ? null : new Dictionary<string, string>(_responseHeaders, StringComparer.OrdinalIgnoreCase);

        /// <summary>Starts the transfer; the returned operation is done once result is known.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_task != null) throw new InvalidOperationException("UnityWebRequest has already been sent. You cannot send it again.");
            _operation = new UnityWebRequestAsyncOperation(this);
            _cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            DownloadHandler handler = downloadHandler;
            string u = url, m = method;
            var headers = new Dictionary<string, string>(_requestHeaders);
            CancellationToken token = _cancel.Token;
            _task = Task.Run(() => Transfer(u, m, headers, handler, token));
            s_Pending.Add(this);
            EngineLoop.OnUpdate += Poll;
            return _operation;
        }

        private async Task<Outcome> Transfer(string u, string m, Dictionary<string, string> headers, DownloadHandler handler, CancellationToken token)
        {
            try
            {
                if (Uri.TryCreate(u, UriKind.Absolute, out Uri uri) && uri.IsFile) return ReadLocal(uri.LocalPath, m, handler);
                using var request = new HttpRequestMessage(new HttpMethod(m), u);
                foreach (var h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using HttpResponseMessage response = await s_Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token);
                var outcome = new Outcome { Code = (long)response.StatusCode, Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) };
                foreach (var h in response.Headers.Concat(response.Content.Headers)) outcome.Headers[h.Key] = string.Join(", ", h.Value);
                Interlocked.Exchange(ref _expected, response.Content.Headers.ContentLength ?? -1);
                if (handler != null && m != "HEAD")
                {
                    using Stream body = await response.Content.ReadAsStreamAsync(token);
                    var buffer = new byte[81920];
                    int n;
                    while ((n = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                    {
                        if (!Deliver(handler, buffer, n, out string failure)) return new Outcome { Result = Result.DataProcessingError, Code = outcome.Code, Error = failure, Headers = outcome.Headers };
                        Interlocked.Add(ref _downloaded, n);
                    }
                    if (!Deliver(handler, null, 0, out string finishFailure)) return new Outcome { Result = Result.DataProcessingError, Code = outcome.Code, Error = finishFailure, Headers = outcome.Headers };
                }
                bool ok = outcome.Code < 400;
                outcome.Result = ok ? Result.Success : Result.ProtocolError;
                outcome.Error = ok ? null : $"HTTP/1.1 {outcome.Code} {response.ReasonPhrase}";
                return outcome;
            }
            catch (OperationCanceledException)
            {
                return new Outcome { Result = Result.ConnectionError, Error = _aborted ? "Request aborted" : "Request timeout" };
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException)
            {
                return new Outcome { Result = Result.ConnectionError, Error = "Cannot connect to destination host" };
            }
            finally
            {
                handler?.Close();
            }
        }

        private Outcome ReadLocal(string path, string m, DownloadHandler handler)
        {
            if (!File.Exists(path)) return new Outcome { Result = Result.ConnectionError, Error = "Cannot connect to destination host" };
            byte[] bytes = File.ReadAllBytes(path);
            var outcome = new Outcome { Result = Result.Success, Code = 200, Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) };
            outcome.Headers["Content-Length"] = bytes.Length.ToString();
            outcome.Headers["Last-Modified"] = File.GetLastWriteTimeUtc(path).ToString("R");
            Interlocked.Exchange(ref _expected, bytes.Length);
            if (handler != null && m != "HEAD")
            {
                if (!Deliver(handler, bytes, bytes.Length, out string failure) || !Deliver(handler, null, 0, out failure))
                    return new Outcome { Result = Result.DataProcessingError, Code = 200, Error = failure, Headers = outcome.Headers };
                Interlocked.Add(ref _downloaded, bytes.Length);
            }
            return outcome;
        }

        /// <summary>Hands a chunk (or, for a null buffer, the end) to the handler; false with the message if it fails.</summary>
        private static bool Deliver(DownloadHandler handler, byte[] buffer, int count, out string failure)
        {
            failure = null;
            try
            {
                if (buffer == null) handler.Finish();
                else handler.Receive(buffer, count);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                failure = e.Message;
                return false;
            }
        }

        private volatile bool _aborted;

        /// <summary>
        /// Once a frame while transfers are pending, waits up to the frame's length in real time for one of them, so
        /// simulated time does not run ahead of the network (as frames take real time in Unity).
        /// </summary>
        private static void PaceFrame()
        {
            if (s_PacedFrame == Time.frameCount) return;
            s_PacedFrame = Time.frameCount;
            Task[] running = s_Pending.Where(r => r._task != null && !r._task.IsCompleted).Select(r => (Task)r._task).ToArray();
            if (running.Length > 0) Task.WaitAny(running, TimeSpan.FromSeconds(Math.Max(0.001f, Time.unscaledDeltaTime)));
        }

        private static int s_PacedFrame = -1;

        /// <summary>Runs on the player loop: once the transfer has ended, publishes its outcome and completes the operation.</summary>
        private void Poll()
        {
            PaceFrame();
            if (_task == null || !_task.IsCompleted) return;
            EngineLoop.OnUpdate -= Poll;
            s_Pending.Remove(this);
            Outcome o = _task.IsCompletedSuccessfully ? _task.Result : new Outcome { Result = Result.ConnectionError, Error = _task.Exception?.GetBaseException().Message };
            result = o.Result;
            responseCode = o.Code;
            error = o.Error;
            _responseHeaders = o.Headers;
            isDone = true;
            _operation.Complete();
        }

        /// <summary>Cancels a transfer in progress; it ends as a connection error.</summary>
        public void Abort()
        {
            if (_task == null || isDone) return;
            _aborted = true;
            _cancel.Cancel();
            try { _task.Wait(); } catch (AggregateException) { }
            Poll();
        }

        public void Dispose()
        {
            Abort();
            downloadHandler?.Dispose();
            _cancel?.Dispose();
        }
    }

    /// <summary>The operation of a sent UnityWebRequest; coroutines can yield it.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) => webRequest = request;

        public UnityWebRequest webRequest { get; }
    }
}
