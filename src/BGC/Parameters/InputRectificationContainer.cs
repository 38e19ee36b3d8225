using System;
using System.Collections.Generic;
using BGC.Parameters.Exceptions;
using BGC.Scripting;

namespace BGC.Parameters;

/// <summary>
/// Collects, before a battery runs, the battery variables its stages read and write. The battery
/// hands the stages to it last to first, so a variable written by an earlier stage satisfies a
/// read by a later one; the variables still unsatisfied at the end are asked for before the
/// battery starts. Every use of a name must agree on its type (a float agrees with a double).
/// </summary>
public class InputRectificationContainer
{
    /// <summary>
    /// Each variable name seen, with the type it was first seen with.
    /// </summary>
    public readonly Dictionary<string, KeyInfo> typeMapping = new Dictionary<string, KeyInfo>();

    /// <summary>
    /// The names read with no earlier stage writing them, in the order found.
    /// </summary>
    public readonly List<string> unsatisfiedVariables = new List<string>();

    /// <summary>
    /// Records a variable the stage writes. Throws KeyMismatchException when the name was seen with
    /// another type; keyPath names where the stage uses it.
    /// </summary>
    public void AddDeclaration(KeyInfo declaration, string keyPath)
    {
        unsatisfiedVariables.Remove(declaration.key);
        CheckType(declaration, keyPath);
    }

    /// <summary>
    /// Records a variable the stage reads. Throws KeyMismatchException when the name was seen with
    /// another type.
    /// </summary>
    public void AddDependency(KeyInfo dependency, string keyPath)
    {
        if (!unsatisfiedVariables.Contains(dependency.key))
        {
            unsatisfiedVariables.Add(dependency.key);
        }
        CheckType(dependency, keyPath);
    }

    /// <summary>
    /// Records what a script declares, then what it reads.
    /// </summary>
    public void AddScript(Script script, string keyPath)
    {
        foreach (KeyInfo declaration in script.GetDeclarations())
        {
            AddDeclaration(declaration, keyPath);
        }
        foreach (KeyInfo dependency in script.GetDependencies())
        {
            AddDependency(dependency, keyPath);
        }
    }

    private void CheckType(KeyInfo variable, string keyPath)
    {
        if (!typeMapping.TryGetValue(variable.key, out KeyInfo existing))
        {
            typeMapping.Add(variable.key, variable);
        }
        else if (ScriptType(existing.valueType) != ScriptType(variable.valueType))
        {
            throw new KeyMismatchException(variable.key, keyPath, variable.valueType, existing.valueType,
                $"Variable {variable.key} of type {variable.valueType.Name} " +
                $"mismatched existing variable of type {existing.valueType.Name}");
        }
    }

    /// <summary>
    /// The type a script holds the variable as: a float is read as the scripts' double.
    /// </summary>
    private static Type ScriptType(Type type) => type == typeof(float) ? typeof(double) : type;
}
