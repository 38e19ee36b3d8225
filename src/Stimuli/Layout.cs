namespace Stimuli
{
    /// <summary>
    /// How a voice trial's answers are laid out: on a circle, or in a grid.
    /// </summary>
    public enum Layout
    {
        Circle,
        Grid
    }
}
