using System;

namespace BGC.Parameters;

/// <summary>
/// The description shown under the heading of the property group a property holds.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PropertyGroupInfoAttribute : Attribute
{
    public readonly string info;

    public PropertyGroupInfoAttribute(string info)
    {
        this.info = info;
    }
}
