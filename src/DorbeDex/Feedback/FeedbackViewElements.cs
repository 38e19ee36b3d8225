/*
 * Empty elements subclass; it adds nothing to ActivityPresentationElements.
 */
using ActivityUx;

namespace DorbeDex.Feedback {

    public class FeedbackViewElements : ActivityPresentationElements
    {
    }
}
