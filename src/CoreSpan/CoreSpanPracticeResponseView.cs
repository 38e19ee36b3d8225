/*
 * Response view used in practice that shows per-trial feedback. It clears any earlier feedback and
 * then shows the overall, letter, number and timeout flags together. The done callback is stored
 * in the inherited _trialFeedbackDone field, and this method never invokes it.
 */
using System;
using TaskPattern;
using TMPro;
using UnityEngine;
using VirtualKeyboard= Experiment.NavigationScreenInputField.InputVirtualKeyboard;
using UnityEngine.UI;
using BGC.UI;
namespace CoreSpan {
    public class CoreSpanPracticeResponseView : CoreSpanResponseView, ITaskTrialFeedback {

        private CoreSpanResponseViewElements _elements => Elements as CoreSpanResponseViewElements;
        private CoreSpanResponseViewConfig _config => Config as CoreSpanResponseViewConfig;
        
        //Feedback
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _trialFeedbackDone = done;
            // Clears earlier feedback first so that the flags of the previous trial do not stay
            // visible.
            _feedbackView.NoFeedback();
            // Properties of any other type become null here.
            var properties1 = properties as CoreSpanFeedbackProperties;
            _feedbackView.ShowFeedback(properties1.isCorrect,properties1.isLettersCorrect,properties1.isNumbersCorrect,properties1.isTimeout);
        }
    }
}
