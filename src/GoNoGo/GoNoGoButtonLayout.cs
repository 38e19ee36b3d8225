namespace GoNoGo
{
    /// <summary>
    /// Where the go button sits: tapping the collectible itself, or a separate button on the
    /// left or right.
    /// </summary>
    public enum GoNoGoButtonLayout
    {
        Collectible,
        LeftButton,
        RightButton
    }
}
