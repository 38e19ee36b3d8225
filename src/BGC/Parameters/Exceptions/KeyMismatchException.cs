/*
 * Thrown by InputRectificationContainer when a later use of a variable name disagrees with its
 * first type, carrying both types and the clashing use's path.
 */
using System;

namespace BGC.Parameters.Exceptions;

/// <summary>
/// A battery variable is used with two different types.
/// </summary>
public class KeyMismatchException : Exception
{
    public readonly string keyName;
    public readonly string keyPath;
    /// <summary>
    /// valueType comes from the clashing use; existingType is the type the name was first recorded
    /// with.
    /// </summary>
    public readonly Type valueType;
    public readonly Type existingType;

    public KeyMismatchException(string keyName, string keyPath, Type valueType, Type existingType, string message)
        : base(message)
    {
        this.keyName = keyName;
        this.keyPath = keyPath;
        this.valueType = valueType;
        this.existingType = existingType;
    }
}
