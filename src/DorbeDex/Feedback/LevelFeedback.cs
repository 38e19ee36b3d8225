/*
 * Activity behind the level feedback screen, receiving button taps from its view through
 * ILevelFeedbackViewDelegate. Every tap builds a result holding this activity and the chosen
 * button, and stores it as the activity result.
 */
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;

namespace DorbeDex.Feedback {
    public class LevelFeedback : Activity, ILevelFeedbackViewDelegate {

        public void TappedMenu() {
            FeedbackDone(FeedbackResult.SelectedButton.Menu);
        }
        
        public void TappedRetry() {
            FeedbackDone(FeedbackResult.SelectedButton.Retry);
        }

        public void TappedNext() {
            FeedbackDone(FeedbackResult.SelectedButton.Next);
        }

        private void FeedbackDone(FeedbackResult.SelectedButton selectedButton) {
            var sessionResult = new SessionFeedbackResult {activity = this, selectedButton = selectedButton};
            _activityResult = sessionResult;
            
            Debug.Log($"[LevelFeedback] SELECTED BUTTON: {selectedButton}\n");
            // Report listener back to the Unity Caller (not an ActivityGroup) if assigned
            if (_activityDone != null) {
                _activityDone.Invoke(_activityResult);
                // Returning here keeps Finish from also running for the same tap; Finish is used
                // only when no direct callback is assigned.
                End();
                return;
            }
            
            Finish();   
        }
    }
}
