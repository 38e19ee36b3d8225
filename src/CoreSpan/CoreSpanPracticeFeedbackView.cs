using System;
using System.Collections;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// The practice feedback marks: after an answer the right or wrong mark shows (for a wrong
    /// answer with a note of which part, letters or numbers, was wrong; "Time is up" after a
    /// timeout) for the feedback time, then done is called.
    /// </summary>
    public class CoreSpanPracticeFeedbackView
    {
        private readonly CoreSpanPracticeFeedbackViewElements _elements;
        private readonly Action _done;

        public CoreSpanPracticeFeedbackView(CoreSpanPracticeFeedbackViewElements elements, Action done)
        {
            _elements = elements;
            _done = done;
        }

        /// <summary>
        /// The note shown with the last mark.
        /// </summary>
        public string Note { get; private set; } = "";

        public void NoFeedback()
        {
            Note = "";
            _elements.container.gameObject.SetActive(false);
            _elements.correct.gameObject.SetActive(false);
            _elements.incorrect.gameObject.SetActive(false);
        }

        public void ShowFeedback(bool isCorrect, bool isLettersCorrect, bool isNumbersCorrect, bool isTimeout)
        {
            Note = isTimeout ? "Time is up" : isCorrect ? "" : !isNumbersCorrect && !isLettersCorrect ? "Numbers and letters"
                : !isNumbersCorrect ? "Numbers" : !isLettersCorrect ? "Letters" : "Order";
            _elements.container.gameObject.SetActive(true);
            _elements.correct.gameObject.SetActive(isCorrect);
            _elements.incorrect.gameObject.SetActive(!isCorrect);
            Debug.Log($"[CoreSpan] Feedback: {(isCorrect ? "correct" : "incorrect")} {Note}\n");
            float seconds = isTimeout ? _elements.timingConfig.timedoutFeedbackTime : _elements.timingConfig.feedbackTime;
            _elements.StartCoroutine(Finish(seconds));
        }

        private IEnumerator Finish(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            NoFeedback();
            _done?.Invoke();
        }
    }
}
