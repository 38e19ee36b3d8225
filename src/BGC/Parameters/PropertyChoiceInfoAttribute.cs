using System;

namespace BGC.Parameters;

/// <summary>
/// The description shown for a property-group class where a selection offers it.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class PropertyChoiceInfoAttribute : Attribute
{
    public readonly string info;

    public PropertyChoiceInfoAttribute(string info)
    {
        this.info = info;
    }
}
