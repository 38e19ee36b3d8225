using System;

namespace BGC.Parameters;

/// <summary>
/// Marks the string property holding the name of the script variable an output field is written
/// to. The field name is the key of that field's OutputField; an empty variable name writes
/// nothing.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DisplayOutputFieldKeyAttribute : Attribute
{
    public readonly string fieldName;

    public DisplayOutputFieldKeyAttribute(string fieldName)
    {
        this.fieldName = fieldName;
    }
}
