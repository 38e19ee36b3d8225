namespace BGC.Parameters;

/// <summary>
/// A group of editable settings. Settings classes and the interfaces they are chosen through
/// carry this mark, and the display attributes on them describe their fields.
/// </summary>
public interface IPropertyGroup
{
}
