using System;

namespace BGC.Scripting.Exceptions;

/// <summary>
/// A script could not be read: a JavaScript syntax error, a required function it does not
/// declare, or a global/extern declaration without a literal name and type. Line and column count
/// from 1.
/// </summary>
public class ScriptParsingException : Exception
{
    public readonly int line;
    public readonly int column;

    public ScriptParsingException(int line, int column, string message)
        : base(message)
    {
        this.line = line;
        this.column = column;
    }
}
