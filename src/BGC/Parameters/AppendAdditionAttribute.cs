using System;

namespace BGC.Parameters;

/// <summary>
/// Lists the property-group classes that may be added as items to a list property.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class AppendAdditionAttribute : Attribute
{
    public readonly Type[] types;

    public AppendAdditionAttribute(params Type[] types)
    {
        this.types = types;
    }
}
