/*
 * Result reported by the feedback activities: the button that closed the screen and the activity
 * reporting it. The level and session subclasses add no members.
 */
namespace DorbeDex.Feedback
{
    public class FeedbackResult : ActivityUx.IActivityResult
    {
        public enum SelectedButton
        {
            Retry,
            Menu,
            Next,
            OK,
        }
        public ActivityUx.Activity activity {get;set;}
        public SelectedButton selectedButton;
    }
    public class LevelFeedbackResult : FeedbackResult {}
    
    public class SessionFeedbackResult : FeedbackResult {}
}
