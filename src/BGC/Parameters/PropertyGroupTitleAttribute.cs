using System;

namespace BGC.Parameters;

/// <summary>
/// The heading shown for a property group, on its class or on the property holding it, with an
/// optional serialization name.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
public class PropertyGroupTitleAttribute : Attribute
{
    public readonly string title;
    public readonly string serializationString;

    public PropertyGroupTitleAttribute(string title, string serializationString = "")
    {
        this.title = title;
        this.serializationString = serializationString;
    }
}
