// Stand-in for UnityEngine.TextAsset (Unity engine): text or binary file contents.
using System.Text;

namespace UnityEngine
{
    /// <summary>Contents of a text or bytes file.</summary>
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

        /// <summary>The contents decoded as UTF-8 (a leading byte order mark is dropped).</summary>
        public string text => new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF');

        public byte[] bytes => (byte[])m_Bytes.Clone();

        public long dataSize => m_Bytes.Length;

        public override string ToString() => text;
    }
}
