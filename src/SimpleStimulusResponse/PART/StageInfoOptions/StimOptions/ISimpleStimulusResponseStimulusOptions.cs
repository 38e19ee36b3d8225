using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.StimOptions
{
    /// <summary>
    /// A simple stimulus-response stage's choice of how a trial's stimulus is shown.
    /// </summary>
    public interface ISimpleStimulusResponseStimulusOptions : IPropertyGroup
    {
    }
}
