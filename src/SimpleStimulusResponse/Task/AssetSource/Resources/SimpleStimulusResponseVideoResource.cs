namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// A video (its file path) of a simple stimulus-response task.
    /// </summary>
    public class SimpleStimulusResponseVideoResource : SimpleStimulusResponseResourceBase
    {
    }
}
