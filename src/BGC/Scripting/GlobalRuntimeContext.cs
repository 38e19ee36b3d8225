using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using LightJson;

namespace BGC.Scripting;

/// <summary>
/// The variables a battery run shares between its stages: each has a name, a declared type and a
/// value. Stages read their bound inputs from it and write their outputs to it, and scripts read
/// and write the variables they name through a ScriptRuntimeContext. It keeps its values for the
/// whole battery run.
/// </summary>
public class GlobalRuntimeContext : RuntimeContext
{
    private readonly Dictionary<string, Variable> variables = new Dictionary<string, Variable>();

    private class Variable
    {
        public Type valueType;
        public object value;
    }

    public bool VariableExists(string key) => variables.ContainsKey(key);

    /// <summary>
    /// Declares the variable with the given type when it is new, or replaces its type and value.
    /// </summary>
    public void AddOrSetValue(string key, Type valueType, object value)
    {
        variables[key] = new Variable { valueType = valueType, value = value };
    }

    /// <summary>
    /// The stored value as it is. Throws KeyNotFoundException for an unknown name.
    /// </summary>
    public object GetRawValue(string key) => GetVariable(key).value;

    /// <summary>
    /// The value of an existing variable converted to T, so a double can be read as an int.
    /// Throws KeyNotFoundException for an unknown name and InvalidCastException when the value
    /// cannot be converted.
    /// </summary>
    public T GetExistingValue<T>(string key) => (T)ConvertTo(GetVariable(key).value, typeof(T), key);

    /// <summary>
    /// Sets an existing variable, converting the value to the variable's declared type. Throws
    /// KeyNotFoundException for an unknown name.
    /// </summary>
    public void SetExistingValue(string key, object value)
    {
        Variable variable = GetVariable(key);
        variable.value = ConvertTo(value, variable.valueType, key);
    }

    /// <summary>
    /// The variables as a JSON object of name to value: booleans, numbers and strings as they are,
    /// lists as arrays, anything else as its text.
    /// </summary>
    public override JsonObject Serialize()
    {
        JsonObject data = new JsonObject();
        foreach (KeyValuePair<string, Variable> entry in variables)
        {
            data[entry.Key] = ToJson(entry.Value.value);
        }
        return data;
    }

    private Variable GetVariable(string key)
    {
        if (!variables.TryGetValue(key, out Variable variable))
        {
            throw new KeyNotFoundException($"Script variable \"{key}\" does not exist.");
        }
        return variable;
    }

    private static object ConvertTo(object value, Type type, string key)
    {
        if (value == null || type == null || type.IsInstanceOfType(value))
        {
            return value;
        }
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
        {
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        throw new InvalidCastException(
            $"Script variable \"{key}\" holds a {value.GetType().Name}, not a {type.Name}.");
    }

    private static JsonValue ToJson(object value)
    {
        switch (value)
        {
            case null:
                return JsonValue.Null;
            case bool b:
                return b;
            case string s:
                return s;
            case IEnumerable list:
                JsonArray array = new JsonArray();
                foreach (object item in list)
                {
                    array.Add(ToJson(item));
                }
                return array;
            case Enum:
            case double or float or decimal or int or long or short or byte or uint or ulong or ushort or sbyte:
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            default:
                return value.ToString();
        }
    }
}
