namespace BGC.Parameters;

/// <summary>
/// Base of the settings groups that describe how a stimulus is presented.
/// </summary>
public abstract class StimulusPropertyGroup : CommonPropertyGroup
{
}
