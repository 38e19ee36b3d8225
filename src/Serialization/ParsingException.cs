using System;

namespace Serialization
{
    /// <summary>
    /// A saved string that names no known value; the detail, appended to the message, lists the
    /// accepted ones.
    /// </summary>
    public class ParsingException : Exception
    {
        public ParsingException(string message, string detail)
            : base(message + "\n" + detail)
        {
        }
    }
}
