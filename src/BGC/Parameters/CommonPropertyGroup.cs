namespace BGC.Parameters;

/// <summary>
/// Base of the ordinary property groups.
/// </summary>
public abstract class CommonPropertyGroup : IPropertyGroup
{
}
