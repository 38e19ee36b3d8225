namespace DirectionTask.Input
{
    /// <summary>
    /// Which directions the player can move or a stimulus can point: none, up and down, left and
    /// right, or all four.
    /// </summary>
    public enum DirectionMode
    {
        None,
        UpDown,
        LeftRight,
        All
    }
}
