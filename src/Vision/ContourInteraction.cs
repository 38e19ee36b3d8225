namespace Vision
{
    /// <summary>
    /// Where a contour trial's tap landed: on the contour, elsewhere in the field, or nowhere in time.
    /// </summary>
    public enum ContourInteraction
    {
        Target,
        Field,
        TimedOut
    }
}
