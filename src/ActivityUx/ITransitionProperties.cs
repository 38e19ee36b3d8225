namespace ActivityUx
{
    /// <summary>
    /// How a presentation moves in or out; none is given when it appears as it is.
    /// </summary>
    public interface ITransitionProperties
    {
    }
}
