using System;
using TaskPattern;
using UnityEngine;

namespace NewMNRead
{
    /// <summary>
    /// Shows the sentence and the done button; the done tap ends the reading time and offers the
    /// errors field, whose submit answers with the number of words misread (blank: none). After the
    /// trial it shows the reading speed for the feedback time, when there is one.
    /// </summary>
    public class NewMNReadResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        public string Sentence;
        public int WordCount;
        public float feedbackTime;

        /// <summary>
        /// Seconds from the sentence's showing to the done tap; -1 before it.
        /// </summary>
        public double ReadingSeconds { get; private set; }

        private double shownTime;

        private NewMNReadViewElements _elements => Elements as NewMNReadViewElements;

        protected override bool DoPresent()
        {
            _elements.sentenceText.text = Sentence;
            ShowReading(true);
            _elements.errorsField.text = "";
            _elements.feedbackText.gameObject.SetActive(false);
            shownTime = Time.timeAsDouble;
            ReadingSeconds = -1;
            return false;
        }

        private void ShowReading(bool reading)
        {
            _elements.sentenceText.gameObject.SetActive(reading);
            _elements.doneButton.gameObject.SetActive(reading);
            _elements.errorsField.gameObject.SetActive(!reading);
            _elements.submitButton.gameObject.SetActive(!reading);
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.doneButton.onClick.AddListener(DoneReading);
            _elements.submitButton.onClick.AddListener(SubmitErrors);
        }

        protected override void RemoveListeners()
        {
            _elements.doneButton.onClick.RemoveAllListeners();
            _elements.submitButton.onClick.RemoveAllListeners();
        }

        private void DoneReading()
        {
            ReadingSeconds = Time.timeAsDouble - shownTime;
            ShowReading(false);
        }

        private void SubmitErrors()
        {
            int errors = int.TryParse(_elements.errorsField.text, out int entered) ? entered : 0;
            TappedButton(Math.Clamp(errors, 0, WordCount));
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _elements.errorsField.gameObject.SetActive(false);
            _elements.submitButton.gameObject.SetActive(false);
            _elements.feedbackText.text = $"{((NewMNReadTrialResult)properties).wordsPerMinute:0} words per minute";
            _elements.feedbackText.gameObject.SetActive(true);
            RunAfterDelay(feedbackTime, () =>
            {
                _elements.feedbackText.gameObject.SetActive(false);
                done?.Invoke(this);
            });
        }
    }
}
