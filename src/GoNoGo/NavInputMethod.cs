namespace GoNoGo
{
    /// <summary>
    /// How navigation moves are entered: with the navigation buttons (or arrow keys), or by
    /// swiping.
    /// </summary>
    public enum NavInputMethod
    {
        Buttons,
        Swipe
    }
}
