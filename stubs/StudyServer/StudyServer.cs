// Stand-in for the app's study server (which cannot be had here): a small HTTP server over a folder.
// GET /users/<code> answers with users/<code>.json, the study settings for a participant code, its "condition" and
// "protocol" objects sent as JSON text as the app reads them (404 for an unknown code); any other path is the
// file of that path under the folder (batteries/<serverCode>/<file>.json, assessments/<file>.json, stimuli).
// HEAD, Content-Length, ETag, Last-Modified and "Range: bytes=N-[M]" (206, 416) are honoured, so downloads resume.
// usage: StudyServer FOLDER [PORT]   (port 0 or none: a free port); prints its URL, runs until stopped.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace StudyServer
{
    /// <summary>The study server over a folder, on 127.0.0.1; start it in-process with new StudyServer(folder).</summary>
    public sealed class StudyServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        /// <summary>The server's URL, without a trailing slash.</summary>
        public string Url { get; }

        /// <summary>The requests served, "METHOD /path Range", in order.</summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        /// <summary>When 0 or more, the next GET of a file drops the connection after that many bytes of its body.</summary>
        public long CutNextGetAfter = -1;

        public StudyServer(string folder, int port = 0)
        {
            this.folder = Path.GetFullPath(folder);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); } catch (Exception) { return; }
                    _ = Task.Run(() => Serve(context.Request, context.Response));
                }
            });
        }

        private void Serve(HttpListenerRequest request, HttpListenerResponse response)
        {
            string range = request.Headers["Range"];
            Requests.Enqueue($"{request.HttpMethod} {request.Url.AbsolutePath} {range}".Trim());
            try
            {
                string relative = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(folder, relative));
                bool isUser = relative.StartsWith("users/", StringComparison.Ordinal);
                if (isUser) path += ".json";
                if (!path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] body = isUser ? StudyAnswer(path) : File.ReadAllBytes(path);
                DateTime written = File.GetLastWriteTimeUtc(path);
                long start = 0, end = body.Length - 1;
                if (range != null && range.StartsWith("bytes="))
                {
                    string[] bounds = range.Substring(6).Split('-');
                    start = long.Parse(bounds[0]);
                    if (bounds.Length > 1 && bounds[1].Length > 0) end = Math.Min(end, long.Parse(bounds[1]));
                    if (start > end)
                    {
                        response.StatusCode = 416;
                        response.Headers["Content-Range"] = $"bytes */{body.Length}";
                        return;
                    }
                    response.StatusCode = 206;
                    response.Headers["Content-Range"] = $"bytes {start}-{end}/{body.Length}";
                }
                response.ContentType = path.EndsWith(".json") ? "application/json" : "application/octet-stream";
                response.Headers["Accept-Ranges"] = "bytes";
                response.Headers["ETag"] = $"\"{body.Length:x}-{written.Ticks:x}\"";
                response.Headers["Last-Modified"] = written.ToString("r");
                response.ContentLength64 = end - start + 1;
                if (request.HttpMethod != "GET") return;
                long cut = Interlocked.Exchange(ref CutNextGetAfter, -1);
                response.OutputStream.Write(body, (int)start, (int)(cut >= 0 ? Math.Min(cut, end - start + 1) : end - start + 1));
                if (cut >= 0)
                {
                    // Drop the connection mid-body, as a lost network would.
                    response.OutputStream.Flush();
                    Thread.Sleep(200);
                    response.Abort();
                }
            }
            catch (Exception e) when (e is IOException || e is HttpListenerException || e is FormatException || e is System.Text.Json.JsonException)
            {
                response.StatusCode = 500;
            }
            finally
            {
                try { response.Close(); } catch (ObjectDisposedException) { }
            }
        }

        /// <summary>The study JSON of a code, its "condition" and "protocol" objects turned into JSON text.</summary>
        private static byte[] StudyAnswer(string path)
        {
            JsonObject study = JsonNode.Parse(File.ReadAllText(path)).AsObject();
            foreach (string key in new[] { "condition", "protocol" })
            {
                if (study[key] is JsonObject inner) study[key] = inner.ToJsonString();
            }
            return Encoding.UTF8.GetBytes(study.ToJsonString());
        }

        public void Dispose() => listener.Close();

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: StudyServer FOLDER [PORT]");
                return 1;
            }
            using var server = new StudyServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            Console.WriteLine(server.Url);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.Wait();
            return 0;
        }
    }
}
