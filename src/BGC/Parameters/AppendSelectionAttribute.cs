using System;

namespace BGC.Parameters;

/// <summary>
/// Lists the property-group classes a property's value may be chosen from.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class AppendSelectionAttribute : Attribute
{
    public readonly Type[] types;

    public AppendSelectionAttribute(params Type[] types)
    {
        this.types = types;
    }

    /// <summary>
    /// Called with a group just built from one of the choices, so a subclass can set its defaults.
    /// Does nothing here.
    /// </summary>
    public virtual void ApplyDefaults(IPropertyGroup builtGroup)
    {
    }
}
