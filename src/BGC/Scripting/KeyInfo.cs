using System;

namespace BGC.Scripting;

/// <summary>
/// A battery variable as a script or a stage uses it: its name and its type.
/// </summary>
public class KeyInfo
{
    public readonly string key;
    public readonly Type valueType;

    public KeyInfo(string key, Type valueType)
    {
        this.key = key;
        this.valueType = valueType;
    }
}
