using TaskPattern;
using TMPro;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// Where the sequence's symbols are shown, one at a time.
    /// </summary>
    public class CoreSpanStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text symbol;
        public CoreSpanPracticeFeedbackViewElements feedbackElements;
    }
}
