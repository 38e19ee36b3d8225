using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions
{
    /// <summary>
    /// When a simple stimulus-response task stops taking trials.
    /// </summary>
    public interface ISimpleStimulusResponseTerminationControl : IPropertyGroup
    {
    }
}
