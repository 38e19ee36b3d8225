using LightJson;

namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// One asset of a simple stimulus-response task (a sound, an image, a video or a label) with
    /// the resource entry it was listed under.
    /// </summary>
    public interface ISimpleStimulusResponseResource
    {
        object AssetObject { get; }

        JsonObject ResourceInfo { get; }
    }
}
