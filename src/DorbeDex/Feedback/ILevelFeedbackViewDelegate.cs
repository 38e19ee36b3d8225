namespace DorbeDex.Feedback
{
    /// <summary>
    /// What the level end screen's view tells its activity.
    /// </summary>
    public interface ILevelFeedbackViewDelegate
    {
        void TappedMenu();
        void TappedRetry();
        void TappedNext();
    }
}
