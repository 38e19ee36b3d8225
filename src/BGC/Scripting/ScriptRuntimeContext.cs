using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jint;
using Jint.Native;
using Jint.Native.Function;
using Jint.Runtime;

namespace BGC.Scripting;

/// <summary>
/// One run of a script: a JavaScript engine that has run the script's top level, so its functions
/// and script variables (var, let, const) are kept from call to call. The battery variables the
/// script names with global(...) or extern(...) are copied into the engine before each call and
/// written back, converted to their types, after each call that succeeds; so a script sees what
/// other stages set in between, and they see what it sets.
/// </summary>
public class ScriptRuntimeContext
{
    private static readonly TimeSpan TimeLimit = TimeSpan.FromSeconds(10);
    private const int RecursionLimit = 512;

    private readonly GlobalRuntimeContext globalContext;
    private readonly Engine engine;
    private readonly Dictionary<string, Type> boundVariables = new Dictionary<string, Type>();

    /// <summary>
    /// The script this context runs.
    /// </summary>
    public Script Script { get; }

    /// <summary>
    /// Runs the script's top level against the battery's variables.
    /// Throws ScriptRuntimeException when it fails, or when an extern variable does not exist.
    /// </summary>
    public ScriptRuntimeContext(GlobalRuntimeContext globalContext, Script script)
    {
        this.globalContext = globalContext;
        Script = script;
        engine = new Engine(options => options.TimeoutInterval(TimeLimit).LimitRecursion(RecursionLimit));
        engine.SetValue("global", new Action<string, string, JsValue>(DeclareGlobal));
        engine.SetValue("extern", new Action<string, string>(DeclareExtern));
        Run(() => engine.Execute(script.program));
    }

    /// <summary>
    /// Calls a top-level function of the script with the battery variables synchronized around it.
    /// </summary>
    internal JsValue Invoke(string functionName, object[] arguments)
    {
        return Run(() =>
        {
            foreach (string name in boundVariables.Keys)
            {
                engine.SetValue(name, ToJs(globalContext.GetRawValue(name)));
            }
            if (engine.GetValue(functionName) is not Function function)
            {
                throw new ScriptRuntimeException($"The script has no function \"{functionName}\"");
            }
            JsValue result = engine.Invoke(function, arguments);
            foreach (KeyValuePair<string, Type> variable in boundVariables)
            {
                JsValue value = engine.GetValue(variable.Key);
                try
                {
                    globalContext.SetExistingValue(variable.Key, ToClr(value, variable.Value));
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                {
                    throw new ScriptRuntimeException($"Battery variable \"{variable.Key}\" ({variable.Value.Name}) cannot hold {value}", e);
                }
            }
            return result;
        });
    }

    /// <summary>
    /// A script value as the given type: numbers convert between numeric types, an array becomes
    /// a List&lt;double&gt;. Throws InvalidCastException, FormatException or OverflowException when
    /// it cannot.
    /// </summary>
    internal static object ToClr(JsValue value, Type type)
    {
        object raw = value.ToObject();
        if (type == typeof(List<double>) && raw is IEnumerable items && raw is not string)
        {
            return items.Cast<object>().Select(x => Convert.ToDouble(x, CultureInfo.InvariantCulture)).ToList();
        }
        if (raw == null && type.IsValueType)
        {
            throw new InvalidCastException($"The script gave no value where a {type.Name} is needed");
        }
        return raw == null || type.IsInstanceOfType(raw) ? raw : Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
    }

    private void DeclareGlobal(string name, string typeName, JsValue initialValue)
    {
        Type type = ScriptParser.GetVariableType(typeName);
        if (!globalContext.VariableExists(name))
        {
            object value = initialValue == null || initialValue.IsUndefined()
                ? (type == typeof(string) ? "" : Activator.CreateInstance(type))
                : ToClr(initialValue, type);
            globalContext.AddOrSetValue(name, type, value);
        }
        Bind(name, type);
    }

    private void DeclareExtern(string name, string typeName)
    {
        Type type = ScriptParser.GetVariableType(typeName);
        if (!globalContext.VariableExists(name))
        {
            throw new ScriptRuntimeException($"Battery variable \"{name}\" does not exist");
        }
        Bind(name, type);
    }

    private void Bind(string name, Type type)
    {
        boundVariables[name] = type;
        engine.SetValue(name, ToJs(globalContext.GetRawValue(name)));
    }

    private JsValue ToJs(object value)
    {
        if (value is IEnumerable<double> list)
        {
            return new JsArray(engine, list.Select(x => JsValue.FromObject(engine, x)).ToArray());
        }
        return JsValue.FromObject(engine, value);
    }

    private static T Run<T>(Func<T> action)
    {
        try
        {
            return action();
        }
        catch (ScriptRuntimeException)
        {
            throw;
        }
        catch (JavaScriptException e)
        {
            throw new ScriptRuntimeException($"{e.Message} (line {e.Location.Start.Line})", e);
        }
        catch (Exception e)
        {
            throw new ScriptRuntimeException(e.Message, e);
        }
    }
}
