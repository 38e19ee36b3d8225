namespace EFMatFluency
{
    /// <summary>
    /// One picture of a fluency stimulus set, a sprite or a scene object.
    /// </summary>
    public interface IEFMatFluencyStimulusSetItem
    {
    }
}
