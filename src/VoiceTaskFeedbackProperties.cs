using Stimuli;
using TaskPattern;

/// <summary>
/// A voice trial's feedback: whether the answer was right, and the icons to show it with.
/// </summary>
public class VoiceTaskFeedbackProperties : ITaskTrialFeedbackProperties
{
    private readonly bool result;

    public ITestingFeatures.FeedbackTypeEnum FeedbackType { get; }

    public VoiceTaskFeedbackProperties(bool result, ITestingFeatures.FeedbackTypeEnum feedbackType)
    {
        this.result = result;
        FeedbackType = feedbackType;
    }

    public bool GetResult() => result;
}
