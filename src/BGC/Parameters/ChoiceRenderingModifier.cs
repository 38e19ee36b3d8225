namespace BGC.Parameters;

/// <summary>
/// How a choice is rendered in a selection list. Callers spell the plain style both Normal and
/// Default, and the unrendered one both None and none, so all five names exist.
/// </summary>
public enum ChoiceRenderingModifier
{
    Normal,
    Default,
    Alt,
    None,
    none
}
