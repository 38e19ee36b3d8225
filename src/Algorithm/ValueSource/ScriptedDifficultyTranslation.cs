/*
 * Translates a difficulty level into a value by running a user-supplied script. The
 * IBescriptedPropertyGroup Initialize parses Script against the two expected functions,
 * Initialize() and GetValue(int difficulty) returning double, and prepares a runtime context from
 * the global one. That step must come before the IDifficultyTranslation methods, because
 * scriptObject and context are null until it runs. UpdateStateVarRectifier parses the script
 * separately and records its variables in the rectifier passed in. Run-time script failures are
 * logged rather than rethrown, and GetValue then returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BGC.Parameters;
using BGC.Parameters.Exceptions;
using BGC.Scripting;

namespace Algorithm.ValueSource;

[PropertyChoiceTitle("Scripted")]

[ScriptFieldDisplay(nameof(Script), "Script", DEFAULT_SCRIPT)]
public class ScriptedDifficultyTranslation : CommonPropertyGroup, IDifficultyTranslation, IBescriptedPropertyGroup
{
    private Script scriptObject;
    private ScriptRuntimeContext context;

    /// <summary>
    /// Linear, then clamped: difficulty 3 gives 0 + 1·3 = 3, difficulty 12 gives 12 clamped to 10,
    /// and −2 gives −2 clamped to 0.
    /// </summary>
    internal const string DEFAULT_SCRIPT =
@"const baseValue = 0.0;
const stepSize = 1.0;
const minValue = 0.0;
const maxValue = 10.0;

function Initialize() { }

function GetValue(difficulty)
{
    return Math.min(Math.max(baseValue + stepSize * difficulty, minValue), maxValue);
}";

    [DisplayInputField("Script")]
    public string Script { get; set; }

    int IBescriptedPropertyGroup.InitPriority => 2;

    void IBescriptedPropertyGroup.Initialize(GlobalRuntimeContext globalContext)
    {
        scriptObject = ScriptParser.LexAndParseScript(Script, new[]
        {
            new FunctionSignature("Initialize", typeof(void)),
            new FunctionSignature("GetValue", typeof(double), new ArgumentData("difficulty", typeof(int)))
        });
        // The context is bound to the global context given here, and the Initialize and GetValue
        // calls below both run in it.
        context = scriptObject.PrepareScript(globalContext);
    }

    void IBescriptedPropertyGroup.UpdateStateVarRectifier(InputRectificationContainer rectifier)
    {
        var script = ScriptParser.LexAndParseScript(Script, new[]
        {
            new FunctionSignature("Initialize", typeof(void)),
            new FunctionSignature("GetValue", typeof(double), new ArgumentData("difficulty", typeof(int)))
        });

        // A variable this script declares is removed from the unsatisfied set, and a name seen for
        // the first time is registered with its type. A name already registered with a different
        // type throws KeyMismatchException.
        foreach (var declaration in script.GetDeclarations())
        {
            if (rectifier.unsatisfiedVariables.Contains(declaration.key))
                rectifier.unsatisfiedVariables.Remove(declaration.key);
            if (rectifier.typeMapping.ContainsKey(declaration.key))
            {
                if (declaration.valueType != rectifier.typeMapping[declaration.key].valueType)
                    throw new KeyMismatchException(
                        declaration.key,
                        nameof(Script),
                        declaration.valueType,
                        rectifier.typeMapping[declaration.key].valueType,
                        $"Variable {declaration.key} of type {declaration.valueType.Name} " +
                        $"mismatched existing variable of type {rectifier.typeMapping[declaration.key].valueType.Name}");
            }
            else
            {
                rectifier.typeMapping.Add(declaration.key, declaration);
            }
        }

        // Variables this script depends on are added to the unsatisfied set and checked against
        // the recorded type mapping in the same way.
        foreach (var dependency in script.GetDependencies())
        {
            if (!rectifier.unsatisfiedVariables.Contains(dependency.key))
                rectifier.unsatisfiedVariables.Add(dependency.key);
            if (rectifier.typeMapping.ContainsKey(dependency.key))
            {
                if (dependency.valueType != rectifier.typeMapping[dependency.key].valueType)
                    throw new KeyMismatchException(
                        dependency.key,
                        nameof(Script),
                        dependency.valueType,
                        rectifier.typeMapping[dependency.key].valueType,
                        $"Variable {dependency.key} of type {dependency.valueType.Name} " +
                        $"mismatched existing variable of type {rectifier.typeMapping[dependency.key].valueType.Name}");
            }
            else
            {
                rectifier.typeMapping.Add(dependency.key, dependency);
            }
        }
    }

    void IDifficultyTranslation.Initialize()
    {
        try
        {
            // Errors are logged and swallowed, so a faulty script does not stop the caller.
            scriptObject.ExecuteFunction("Initialize", context);
        }
        catch (ScriptRuntimeException e)
        {
            UnityEngine.Debug.LogError("Runtime Error: \"Initialize\" failed with error: " + e.Message + ".");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Error: \"Initialize\" failed with error: " + e.Message + ".");
        }
    }

    double IDifficultyTranslation.GetValue(int difficulty)
    {
        try
        {
            return scriptObject.ExecuteFunction<double>("GetValue", context, difficulty);
        }
        catch (ScriptRuntimeException e)
        {
            UnityEngine.Debug.LogError("Runtime Error: \"GetValue\" failed with error: " + e.Message + ".");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Error: \"GetValue\" failed with error: " + e.Message + ".");
        }
        // Reached only after a logged error, so a failing script yields 0.
        return 0;
    }
}
