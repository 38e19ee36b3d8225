/*
 * Activity behind the session feedback screen, turning retry, menu, next and OK taps from its view
 * into a result with the chosen button. The result goes to a directly assigned callback, after
 * which the activity ends; with no such callback it goes through Finish.
 */
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class SessionFeedback : ActivityUx.Activity, ISessionFeedbackViewDelegate
    {
        /// <summary>
        /// Set in the Inspector and switched on by every tap, before the result is reported.
        /// </summary>
        [SerializeField]
        private GameObject messageInnerPanel;

        
        public void TappedRetry()
        {
            FeedbackDone(FeedbackResult.SelectedButton.Retry);
        }
        public void TappedMenu()
        {
            FeedbackDone(FeedbackResult.SelectedButton.Menu);
        }
        public void TappedNext()
        {
            FeedbackDone(FeedbackResult.SelectedButton.Next);
        }
        public void TappedOK()
        {
            FeedbackDone(FeedbackResult.SelectedButton.OK);
        }

        private void FeedbackDone(FeedbackResult.SelectedButton selectedButton)
        {
            var sessionResult = new SessionFeedbackResult {activity = this, selectedButton = selectedButton};
            _activityResult = sessionResult;
            
            messageInnerPanel.SetActive(true);
            // Report listener back to the Unity Caller (not an ActivityGroup) if assigned
            if (_activityDone != null) {
                _activityDone.Invoke(_activityResult);
                End();
                return;
            }
            
            Finish();   
        }
    }
}
