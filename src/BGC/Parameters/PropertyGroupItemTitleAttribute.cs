using System;

namespace BGC.Parameters;

/// <summary>
/// Marks the property whose value titles a group when it is an item of a property-group list.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PropertyGroupItemTitleAttribute : Attribute
{
    public readonly string fieldName;

    public PropertyGroupItemTitleAttribute(string fieldName)
    {
        this.fieldName = fieldName;
    }
}
