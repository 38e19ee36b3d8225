using System;

namespace BGC.Scripting;

/// <summary>
/// A script failed while it ran: a JavaScript error, a missing function or battery variable, a
/// value of the wrong type, or a script that ran too long.
/// </summary>
public class ScriptRuntimeException : Exception
{
    public ScriptRuntimeException(string message, Exception innerException = null)
        : base(message, innerException)
    {
    }
}
