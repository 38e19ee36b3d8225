using System;
using System.Collections.Generic;
using Jint;
using Jint.Native;

namespace BGC.Scripting;

/// <summary>
/// A parsed script (see ScriptParser for its syntax). Running it needs a ScriptRuntimeContext,
/// which PrepareScript makes; one script can have several contexts, each with its own script
/// variables.
/// </summary>
public class Script
{
    internal readonly Prepared<Acornima.Ast.Script> program;
    private readonly List<KeyInfo> declarations;
    private readonly List<KeyInfo> dependencies;

    internal Script(Prepared<Acornima.Ast.Script> program, List<KeyInfo> declarations, List<KeyInfo> dependencies)
    {
        this.program = program;
        this.declarations = declarations;
        this.dependencies = dependencies;
    }

    /// <summary>
    /// Runs the script's top level against the battery's variables and returns the context its
    /// functions then run in.
    /// </summary>
    public ScriptRuntimeContext PrepareScript(GlobalRuntimeContext globalContext)
    {
        return new ScriptRuntimeContext(globalContext, this);
    }

    /// <summary>
    /// Calls a function of the script and ignores what it returns.
    /// Throws ScriptRuntimeException when the call fails.
    /// </summary>
    public void ExecuteFunction(string functionName, ScriptRuntimeContext context, params object[] arguments)
    {
        context.Invoke(functionName, arguments);
    }

    /// <summary>
    /// Calls a function of the script and converts what it returns to T; a number converts to any
    /// numeric type. Throws ScriptRuntimeException when the call fails or returns no T.
    /// </summary>
    public T ExecuteFunction<T>(string functionName, ScriptRuntimeContext context, params object[] arguments)
    {
        JsValue result = context.Invoke(functionName, arguments);
        try
        {
            return (T)ScriptRuntimeContext.ToClr(result, typeof(T));
        }
        catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
        {
            throw new ScriptRuntimeException($"Function \"{functionName}\" returned {result}, not a {typeof(T).Name}", e);
        }
    }

    /// <summary>
    /// The battery variables the script declares with global(...).
    /// </summary>
    public IEnumerable<KeyInfo> GetDeclarations() => declarations;

    /// <summary>
    /// The battery variables the script reads with extern(...), which an earlier stage must set.
    /// </summary>
    public IEnumerable<KeyInfo> GetDependencies() => dependencies;
}
