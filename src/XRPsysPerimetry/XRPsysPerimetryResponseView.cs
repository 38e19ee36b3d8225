using System;
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// The seen button: a press while a stimulus's answer time runs answers "seen"; a press at any
    /// other time is counted as a false press. After each trial the feedback text says "Seen" or
    /// "Not seen" for the feedback time.
    /// </summary>
    public class XRPsysPerimetryResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        public float feedbackTime;

        public int FalsePresses { get; private set; }

        private XRPsysPerimetryTaskControllerViewElements _elements => Elements as XRPsysPerimetryTaskControllerViewElements;

        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.seenButton.onClick.AddListener(Pressed);
        }

        protected override void RemoveListeners()
        {
            _elements.seenButton.onClick.RemoveAllListeners();
        }

        private void Pressed()
        {
            if (ViewEventHandler == null)
            {
                FalsePresses++;
                return;
            }
            TappedButton(0);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _elements.feedbackText.text = ((XRPsysPerimetryTrialResult)properties).seen ? "Seen" : "Not seen";
            _elements.feedbackText.gameObject.SetActive(true);
            RunAfterDelay(feedbackTime, () =>
            {
                _elements.feedbackText.gameObject.SetActive(false);
                done?.Invoke(this);
            });
        }
    }
}
