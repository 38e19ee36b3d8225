using System;
using System.Linq;

namespace BGC.Scripting;

/// <summary>
/// A function a script must declare so that its caller can run it: name, return type and
/// arguments.
/// </summary>
public class FunctionSignature
{
    public readonly string name;
    public readonly Type returnType;
    public readonly ArgumentData[] arguments;

    public FunctionSignature(string name, Type returnType, params ArgumentData[] arguments)
    {
        this.name = name;
        this.returnType = returnType;
        this.arguments = arguments;
    }

    /// <summary>
    /// The signature as a script writer reads it, such as "GetValue(difficulty)".
    /// </summary>
    public override string ToString() => $"{name}({string.Join(", ", arguments.Select(x => x.name))})";
}
