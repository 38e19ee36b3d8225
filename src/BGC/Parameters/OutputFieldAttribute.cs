using System;

namespace BGC.Parameters;

/// <summary>
/// Marks a property holding a result the task writes, under a field name that a
/// DisplayOutputFieldKey property pairs with.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class OutputFieldAttribute : Attribute
{
    public readonly string fieldName;

    public OutputFieldAttribute(string fieldName)
    {
        this.fieldName = fieldName;
    }
}
