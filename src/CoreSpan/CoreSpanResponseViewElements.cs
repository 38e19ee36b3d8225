using Experiment.NavigationScreenInputField;
using TaskPattern;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// The answer screen: the on-screen keyboard the sequence is typed on and the practice
    /// feedback marks.
    /// </summary>
    public class CoreSpanResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public InputVirtualKeyboard keyboard;
        public CoreSpanPracticeFeedbackViewElements feedbackElements;
    }
}
