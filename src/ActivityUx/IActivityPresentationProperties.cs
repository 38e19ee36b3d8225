namespace ActivityUx
{
    /// <summary>
    /// What a presentation is set up with; an activity's properties that are also these set up its
    /// presentation.
    /// </summary>
    public interface IActivityPresentationProperties
    {
    }
}
