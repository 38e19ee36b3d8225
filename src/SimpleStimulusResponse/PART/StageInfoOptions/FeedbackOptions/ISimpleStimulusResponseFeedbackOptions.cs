using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.FeedbackOptions
{
    /// <summary>
    /// A simple stimulus-response stage's choice of how a trial's feedback is shown.
    /// </summary>
    public interface ISimpleStimulusResponseFeedbackOptions : IPropertyGroup
    {
    }
}
