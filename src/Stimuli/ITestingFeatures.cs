namespace Stimuli
{
    /// <summary>
    /// The testing options of an assessment, such as whether its screen slides in.
    /// </summary>
    public interface ITestingFeatures
    {
        /// <summary>
        /// The icons a trial's feedback shows.
        /// </summary>
        enum FeedbackTypeEnum
        {
            Checkmark,
            Thumb
        }

        bool GetHideIncomingTransition();

        /// <summary>
        /// Whether the task shows its controlled parameters' values.
        /// </summary>
        bool GetDisplayParameters();

        FeedbackTypeEnum GetFeedbackType();
    }
}
