/*
 * Presentation properties that carry only a title string.
 */
using ActivityUx;

namespace DorbeDex.Feedback
{
    public class FeedbackSectionViewProperties : IActivityPresentationProperties
    {
        public string title;
    }
}
