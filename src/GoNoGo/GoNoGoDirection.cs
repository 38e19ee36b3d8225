namespace GoNoGo
{
    /// <summary>
    /// A navigation move. The first four values are the directions, in this order.
    /// </summary>
    public enum GoNoGoDirection
    {
        Up,
        Right,
        Down,
        Left
    }
}
