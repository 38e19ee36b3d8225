namespace DirectionTask.Input
{
    /// <summary>
    /// How a direction is answered: by tapping a side of the screen or by swiping.
    /// </summary>
    public enum InputMode
    {
        Tap,
        Swipe
    }
}
