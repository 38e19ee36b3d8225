using System;

namespace BGC.Parameters;

/// <summary>
/// Base of the class-level field displays. The field name is the key a property's
/// DisplayInputField names; the display title is what the editor shows for it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public abstract class FieldDisplayAttribute : Attribute
{
    public readonly string fieldName;
    public readonly string displayTitle;

    protected FieldDisplayAttribute(string fieldName, string displayTitle)
    {
        this.fieldName = fieldName;
        this.displayTitle = displayTitle;
    }

    /// <summary>
    /// The value a property bound to this field starts with; null when the display gives none.
    /// </summary>
    public virtual object DefaultValue => null;
}
