namespace PolyRules
{
    /// <summary>
    /// Size steps relative to Medium; random sizes are drawn from the first four.
    /// </summary>
    public enum PolyRulesSize
    {
        Smallest,
        Small,
        Medium,
        Large,
        Largest
    }
}
