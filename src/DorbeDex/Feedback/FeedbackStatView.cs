/*
 * Shared base type for the feedback stat views.
 */
using ActivityUx;

namespace DorbeDex.Feedback
{
    public class FeedbackStatView : ActivityPresentation { }
}
