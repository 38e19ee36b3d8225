/*
 * Empty presentation subclass; all of its behaviour comes from ActivityPresentation.
 */
using ActivityUx;
using UnityEngine.UI;

namespace DorbeDex.Feedback {

    public class FeedbackView : ActivityPresentation {
    }
}
