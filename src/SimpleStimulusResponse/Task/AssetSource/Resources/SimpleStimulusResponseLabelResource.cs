namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// A text label of a simple stimulus-response task.
    /// </summary>
    public class SimpleStimulusResponseLabelResource : SimpleStimulusResponseResourceBase
    {
    }
}
