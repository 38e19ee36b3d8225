namespace PolyRules
{
    /// <summary>
    /// The shape properties a rule compares.
    /// </summary>
    public enum PolyRulesMatchProperty
    {
        Shape,
        Color,
        Texture,
        ChildCount,
        Size
    }
}
