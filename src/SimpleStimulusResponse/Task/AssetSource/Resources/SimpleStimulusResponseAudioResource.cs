namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// A sound (a stream) of a simple stimulus-response task.
    /// </summary>
    public class SimpleStimulusResponseAudioResource : SimpleStimulusResponseResourceBase
    {
    }
}
