namespace Vision
{
    /// <summary>
    /// The shapes a contour can take.
    /// </summary>
    public enum ContourClass
    {
        Circle
    }
}
