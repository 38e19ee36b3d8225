using System;

namespace BGC.Parameters.Exceptions;

/// <summary>
/// A parameter that must name a battery variable was left blank; keyPath says which.
/// </summary>
public class KeyEmptyException : Exception
{
    public readonly string keyPath;

    public KeyEmptyException(string keyPath, string message)
        : base(message)
    {
        this.keyPath = keyPath;
    }
}
