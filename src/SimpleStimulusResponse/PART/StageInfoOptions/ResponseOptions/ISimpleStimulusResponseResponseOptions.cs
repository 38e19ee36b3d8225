using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions
{
    /// <summary>
    /// A simple stimulus-response stage's choice of how a trial's answers are offered.
    /// </summary>
    public interface ISimpleStimulusResponseResponseOptions : IPropertyGroup
    {
    }
}
