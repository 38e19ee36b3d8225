using System;

namespace BGC.Parameters;

/// <summary>
/// The name a property-group class is offered under where a selection lists it, with an optional
/// serialization name and rendering style.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class PropertyChoiceTitleAttribute : Attribute
{
    public readonly string title;
    public readonly string serializationString;
    public readonly ChoiceRenderingModifier renderingModifier;

    public PropertyChoiceTitleAttribute(
        string title,
        string serializationString = "",
        ChoiceRenderingModifier renderingModifier = ChoiceRenderingModifier.Normal)
    {
        this.title = title;
        this.serializationString = serializationString;
        this.renderingModifier = renderingModifier;
    }
}
