/*
 * Stimulus view used in practice that hands feedback display to a presenter created on first use.
 * The done callback is kept in a field and runs at most once for each call.
 */
using System;
using TaskPattern;
using UnityEngine;
namespace CoreSpan {
    public class CoreSpanPracticeStimulusView : CoreSpanStimulusView, ITaskTrialFeedback {
        private Action<ITaskTrialFeedback> _feedbackDone;
        private CoreSpanStimulusViewFeedbackPresenter _feedbackPresenter;
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done) {
            _feedbackDone = done;
            var feedbackProperties = properties as CoreSpanFeedbackProperties;
            // Properties of the wrong type skip the presenter and finish at once, so the caller is
            // never left waiting.
            if (feedbackProperties == null) {
                FeedbackDone();
                return;
            }

            if (_feedbackPresenter == null) {
                _feedbackPresenter = new CoreSpanStimulusViewFeedbackPresenter();
            }
            _feedbackPresenter.PresentTrialFeedback(this, _elements, feedbackProperties, FeedbackDone);
        }
        /// <summary>
        /// Clears the field before invoking it, so a second completion does nothing and a callback
        /// that starts new feedback can store its own done.
        /// </summary>
        private void FeedbackDone() {
            var done = _feedbackDone;
            _feedbackDone = null;
            if (done == null) {
                return;
            }
            done(this);
        }
    }
}
