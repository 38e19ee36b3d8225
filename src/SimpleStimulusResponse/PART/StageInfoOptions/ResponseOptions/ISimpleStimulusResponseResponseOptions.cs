using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions
{
    /// <summary>
    /// A stage's choice of how a stimulus-response task takes its responses; the task configs
    /// (Chegss, MatchToSample) hand it on to their response views.
    /// </summary>
    public interface ISimpleStimulusResponseResponseOptions : IPropertyGroup
    {
    }
}
