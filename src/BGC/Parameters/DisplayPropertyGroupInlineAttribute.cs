using System;

namespace BGC.Parameters;

/// <summary>
/// Shows the property group a property holds inline, as a group of the property's own type with no
/// choice of type. The field name is the group's key in the serialized data; the display title is
/// its heading.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class DisplayPropertyGroupInlineAttribute : Attribute
{
    public readonly string fieldName;
    public readonly string displayTitle;

    public DisplayPropertyGroupInlineAttribute(string fieldName, string displayTitle)
    {
        this.fieldName = fieldName;
        this.displayTitle = displayTitle;
    }
}
