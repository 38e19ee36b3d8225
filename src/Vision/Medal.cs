namespace Vision
{
    /// <summary>
    /// The feedback a contour trial earns.
    /// </summary>
    public enum Medal
    {
        Gold,
        Miss
    }
}
