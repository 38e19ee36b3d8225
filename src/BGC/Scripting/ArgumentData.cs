using System;

namespace BGC.Scripting;

/// <summary>
/// One argument of a function a script must declare: its name and the type the caller passes.
/// </summary>
public class ArgumentData
{
    public readonly string name;
    public readonly Type valueType;

    public ArgumentData(string name, Type valueType)
    {
        this.name = name;
        this.valueType = valueType;
    }
}
