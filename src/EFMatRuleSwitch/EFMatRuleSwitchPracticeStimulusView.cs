/*
 * Adds practice feedback to the rule-switch stimulus view. After a trial it hides the stimuli and
 * shows the correct or incorrect indicator for the configured feedback time. It then hides the
 * feedback and reports completion once through the stored callback.
 */
using System;
using EFMat;
using KAUI;
using TaskPattern;
using UnityEngine;
 
namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeStimulusView : EFMatRuleSwitchStimulusView, ITaskTrialFeedback
    {
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;

        private Action<ITaskTrialFeedback> _feedbackDone;
        
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // The properties must be the rule-switch feedback type; with any other type
            // fProperties is null and the reads below throw.
            var fProperties = properties as EFMatRuleSwitchFeedbackProperties;
            _feedbackDone = done;
            
            // Dismiss the stim textures
            DismissStims();
            
            practiceFeedbackElements.container.gameObject.SetActive(true);
            practiceFeedbackElements.correct.gameObject.SetActive(fProperties.isCorrect);
            practiceFeedbackElements.incorrect.gameObject.SetActive(!fProperties.isCorrect);
            // Dismiss from here
            RunAfterDelay(fProperties.timingConfig.feedbackTime, FeedbackDone);
        }

        private void FeedbackDone()
        {
            practiceFeedbackElements.correct.gameObject.SetActive(false);
            practiceFeedbackElements.incorrect.gameObject.SetActive(false);
            practiceFeedbackElements.container.gameObject.SetActive(false);
            _feedbackDone?.Invoke(this);
            // Clearing the callback stops a later FeedbackDone call from reporting the same
            // feedback twice.
            _feedbackDone = null;
        }
    }
}
