using LightJson;

namespace SimpleStimulusResponse.Task.AssetSource.Resources
{
    /// <summary>
    /// An asset and its resource entry, set when the pack is built.
    /// </summary>
    public abstract class SimpleStimulusResponseResourceBase : ISimpleStimulusResponseResource
    {
        public object AssetObject { get; set; }

        public JsonObject ResourceInfo { get; set; }
    }
}
