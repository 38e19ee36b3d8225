namespace CoreTP
{
    /// <summary>
    /// Marker for the settings of an intro or outro view's transition in or out.
    /// </summary>
    public interface ICoreTroTransitionProperties
    {
    }
}
