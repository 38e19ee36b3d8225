using System;
using System.Collections.Generic;
using System.Linq;
using Acornima;
using Acornima.Ast;
using BGC.Scripting.Exceptions;
using Jint;

namespace BGC.Scripting;

/// <summary>
/// Reads script text (JavaScript, run by Jint) into a Script. Besides ordinary JavaScript, a
/// script names the battery variables it uses with top-level calls whose arguments are literals:
/// global("name", "type", initialValue) declares a variable (created with the initial value, or
/// the type's default, when the battery does not hold it yet) and extern("name", "type") reads one
/// that an earlier stage must have set. The types are bool, int, double, string and List&lt;double&gt;.
/// Inside the script both are then plain variables that are read and assigned by name.
/// </summary>
public static class ScriptParser
{
    private static readonly Dictionary<string, Type> VariableTypes = new Dictionary<string, Type>
    {
        ["bool"] = typeof(bool),
        ["int"] = typeof(int),
        ["double"] = typeof(double),
        ["string"] = typeof(string),
        ["List<double>"] = typeof(List<double>)
    };

    /// <summary>
    /// Parses the script and checks that it declares each expected function, at the top level,
    /// with as many parameters as the signature has arguments.
    /// Throws ScriptParsingException when it does not, or on a syntax error.
    /// </summary>
    public static Script LexAndParseScript(string script, params FunctionSignature[] expectedFunctions)
    {
        Prepared<Acornima.Ast.Script> program;
        try
        {
            program = Engine.PrepareScript(script ?? "");
        }
        catch (ScriptPreparationException e) when (e.InnerException is ParseErrorException error)
        {
            throw new ScriptParsingException(error.LineNumber, error.Column + 1, error.Description);
        }

        List<FunctionDeclaration> functions = program.Program.Body.OfType<FunctionDeclaration>().ToList();
        foreach (FunctionSignature signature in expectedFunctions)
        {
            if (!functions.Any(x => x.Id?.Name == signature.name && x.Params.Count == signature.arguments.Length))
            {
                throw new ScriptParsingException(1, 1, $"The script must declare \"function {signature}\"");
            }
        }

        List<KeyInfo> declarations = new List<KeyInfo>();
        List<KeyInfo> dependencies = new List<KeyInfo>();
        foreach (ExpressionStatement statement in program.Program.Body.OfType<ExpressionStatement>())
        {
            if (statement.Expression is CallExpression { Callee: Identifier { Name: "global" or "extern" } callee } call)
            {
                (callee.Name == "global" ? declarations : dependencies).Add(ReadVariable(call, callee.Name));
            }
        }
        return new Script(program, declarations, dependencies);
    }

    /// <summary>
    /// The type a global or extern declaration names. Throws ScriptRuntimeException for a name
    /// that is not a variable type.
    /// </summary>
    internal static Type GetVariableType(string typeName)
    {
        if (typeName == null || !VariableTypes.TryGetValue(typeName, out Type type))
        {
            throw new ScriptRuntimeException(
                $"\"{typeName}\" is no variable type; use one of {string.Join(", ", VariableTypes.Keys)}.");
        }
        return type;
    }

    private static KeyInfo ReadVariable(CallExpression call, string kind)
    {
        if (call.Arguments.Count >= 2 &&
            call.Arguments[0] is StringLiteral { Value.Length: > 0 } name &&
            call.Arguments[1] is StringLiteral typeName &&
            VariableTypes.TryGetValue(typeName.Value, out Type type))
        {
            return new KeyInfo(name.Value, type);
        }
        Position start = call.Location.Start;
        throw new ScriptParsingException(start.Line, start.Column + 1,
            $"{kind}() takes a variable name and one of the types {string.Join(", ", VariableTypes.Keys)}, as literal strings");
    }
}
