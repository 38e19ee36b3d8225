using System;

namespace BGC.Parameters;

/// <summary>
/// Binds a property to the field of the same key described by a class-level field display.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DisplayInputFieldAttribute : Attribute
{
    public readonly string fieldName;

    public DisplayInputFieldAttribute(string fieldName)
    {
        this.fieldName = fieldName;
    }
}
