namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// An image (a texture loader) of a simple stimulus-response task.
    /// </summary>
    public class SimpleStimulusResponseImageResource : SimpleStimulusResponseResourceBase
    {
    }
}
