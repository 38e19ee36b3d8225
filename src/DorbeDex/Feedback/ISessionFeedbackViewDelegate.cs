namespace DorbeDex.Feedback
{
    /// <summary>
    /// What the session end screen's view tells its activity.
    /// </summary>
    public interface ISessionFeedbackViewDelegate
    {
        void TappedRetry();
        void TappedMenu();
        void TappedNext();
        void TappedOK();
    }
}
