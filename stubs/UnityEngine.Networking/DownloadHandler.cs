// Stand-in for UnityEngine.Networking.DownloadHandler, DownloadHandlerBuffer and DownloadHandlerFile (Unity engine):
// where a UnityWebRequest puts the response body — in memory or in a file.
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    /// <summary>Receives the body of a response as it arrives (on the request's background task).</summary>
    public abstract class DownloadHandler : IDisposable
    {
        internal abstract void Receive(byte[] buffer, int count);

        /// <summary>The body is complete.</summary>
        internal virtual void Finish() { }

        /// <summary>The transfer has ended (complete or not): release what the handler holds open.</summary>
        internal virtual void Close() { }

        /// <summary>The body received, if this handler keeps it; null otherwise.</summary>
        public virtual byte[] data => null;

        /// <summary>The body as UTF-8 text, if this handler keeps it; null otherwise.</summary>
        public string text => data == null ? null : Encoding.UTF8.GetString(data);

        public virtual void Dispose() { }
    }

    /// <summary>Keeps the body in memory.</summary>
    public class DownloadHandlerBuffer : DownloadHandler
    {
        private readonly MemoryStream _buffer = new MemoryStream();

        internal override void Receive(byte[] buffer, int count)
        {
            lock (_buffer) _buffer.Write(buffer, 0, count);
        }

        public override byte[] data { get { lock (_buffer) return _buffer.ToArray(); } }
    }

    /// <summary>Writes the body to a file, replacing it or (with append) adding to its end.</summary>
    public class DownloadHandlerFile : DownloadHandler
    {
        private readonly string _path;
        private readonly bool _append;
        private FileStream _stream;

        public DownloadHandlerFile(string path) : this(path, false) { }

        public DownloadHandlerFile(string path, bool append)
        {
            _path = path ?? throw new ArgumentNullException(nameof(path));
            _append = append;
        }

        internal override void Receive(byte[] buffer, int count)
        {
            if (_stream == null)
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(_path));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                _stream = new FileStream(_path, _append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
            }
            _stream.Write(buffer, 0, count);
        }

        /// <summary>An empty body still leaves the file (created, or truncated unless appending).</summary>
        internal override void Finish()
        {
            if (_stream == null) Receive(Array.Empty<byte>(), 0);
        }

        internal override void Close()
        {
            _stream?.Dispose();
            _stream = null;
        }

        public override void Dispose() => Close();
    }
}
