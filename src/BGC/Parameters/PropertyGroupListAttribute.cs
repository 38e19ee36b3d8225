using System;

namespace BGC.Parameters;

/// <summary>
/// Shows a list property as an editable list of property groups under a title.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PropertyGroupListAttribute : Attribute
{
    public readonly string title;
    public readonly bool reorderable;

    public PropertyGroupListAttribute(string title, bool reorderable)
    {
        this.title = title;
        this.reorderable = reorderable;
    }
}
