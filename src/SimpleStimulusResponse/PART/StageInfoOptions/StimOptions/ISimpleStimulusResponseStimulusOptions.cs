using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.StimOptions
{
    /// <summary>
    /// A stage's choice of how a stimulus-response task presents its stimuli; the task configs
    /// (Chegss, MatchToSample) hand it on to their stimulus views.
    /// </summary>
    public interface ISimpleStimulusResponseStimulusOptions : IPropertyGroup
    {
    }
}
