/*
 * Resets the typed answer and both times on each present, with the keyboard hidden until the
 * sequence shows "Resp". ShowElement("Resp") stamps the start time and opens the keyboard with
 * Submitted as its callback. OnSequenceResponseNeeded keeps the "Response" handle. When the
 * keyboard submits, Submitted stores the text and submit time and answers that handle with the
 * text's length, not the text.
 */
using System;
using BGC.Utility;
using CoreSequence;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Takes the typed answer: while the trial sequence shows "Resp" the keyboard is up, and Done
    /// answers the pending "Response" request with the typed text. The tutorial's events tapA to
    /// tapZ, tap0 to tap9, tapBackspace and tapDone press the keys.
    /// </summary>
    public class CoreSpanResponseView : GeneralTaskResponseView, ICoreSpanResponseSource
    {
        protected Action<ITaskTrialFeedback> _trialFeedbackDone;
        protected CoreSpanPracticeFeedbackView _feedbackView;

        private ISequenceResponseHandle<int> _responseHandle;
        private string _response = "";

        private CoreSpanResponseViewElements Keys => Elements as CoreSpanResponseViewElements;

        public double ResponseStartTime { get; private set; }
        public double ResponseSubmitTime { get; private set; }

        public string GetResponse() => _response;

        public string GetSequence() => (Config as CoreSpanResponseViewConfig).targetSequence;

        protected override bool DoPresent()
        {
            _response = "";
            // Both times stay 0 until the keyboard is shown and submitted, so a trial without an
            // answer logs 0.
            ResponseStartTime = ResponseSubmitTime = 0;
            // Built on the first present and reused; when feedback finishes it reports this view
            // to _trialFeedbackDone.
            _feedbackView ??= new CoreSpanPracticeFeedbackView(Keys.feedbackElements, () => _trialFeedbackDone?.Invoke(this as ITaskTrialFeedback));
            _feedbackView.NoFeedback();
            Keys.container.gameObject.SetActive(true);
            Keys.keyboard.Hide();
            return false;
        }

        protected override bool DoDismiss()
        {
            Keys.keyboard.Hide();
            Keys.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "Resp")
            {
                ResponseStartTime = Epoch.Time;
                Keys.keyboard.Show(Submitted);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "Resp")
            {
                Keys.keyboard.Hide();
            }
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            if (key == "Response")
            {
                // Only an int handle is kept; for any other T the cast gives null, and Submitted
                // then answers nothing.
                _responseHandle = responseHandle as ISequenceResponseHandle<int>;
            }
        }

        public override void HandleSequenceEvent(ISequenceEvent e)
        {
            string id = e.Id;
            if (id == "tapBackspace")
            {
                Keys.keyboard.Backspace();
            }
            else if (id == "tapDone")
            {
                Keys.keyboard.Submit();
            }
            else if (id.Length == 4 && id.StartsWith("tap"))
            {
                // A four-character id such as "tapA" or "tap7" types its fourth character, 'A' or
                // '7'.
                Keys.keyboard.Type(id[3]);
            }
        }

        private void Submitted(string text)
        {
            _response = text;
            ResponseSubmitTime = Epoch.Time;
            // The handle is cleared before Respond, so a second submit cannot answer the same
            // request again.
            ISequenceResponseHandle<int> handle = _responseHandle;
            _responseHandle = null;
            handle?.Respond(text.Length);
        }
    }
}
