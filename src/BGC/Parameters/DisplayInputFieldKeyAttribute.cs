using System;

namespace BGC.Parameters;

/// <summary>
/// Marks the string property holding the name of the script variable an input field takes its
/// value from. The field name is the key of that field's DisplayInputField; an empty variable name
/// keeps the field's own value.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DisplayInputFieldKeyAttribute : Attribute
{
    public readonly string fieldName;

    public DisplayInputFieldKeyAttribute(string fieldName)
    {
        this.fieldName = fieldName;
    }
}
