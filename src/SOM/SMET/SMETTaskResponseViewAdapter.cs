using System;
using CoreSequence;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Bridges view responses from the event manager into the sequence's response handle and routes
    /// feedback completion.
    /// </summary>
    public class SMETTaskResponseViewAdapter : TaskResponseViewAdapter
    {
        ISequenceResponseHandle<SOM.Core.ISomResponseOutput> responseHandle;
        Action<ITaskTrialFeedback> feedbackDoneCallback;

        protected override bool DoPresent()
        {
            base.DoPresent();
            // Registers OnSomResponse as the listener; returning false is passed back to the base
            // presenter.
            TaskEventManager.Instance.TriggerEvent<Action<SOM.Core.ISomResponseOutput>>("AddListenerSom", OnSomResponse);
            return false;
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            // The cast assumes the sequence only ever asks for an ISomResponseOutput response.
            this.responseHandle = (ISequenceResponseHandle<SOM.Core.ISomResponseOutput>)responseHandle;
        }

        protected void OnSomResponse(SOM.Core.ISomResponseOutput response)
        {
            //Either notify that the trial has timed out
            if (response.TimedOut)
            {
                // Responses arriving before a handle is set are dropped by the null-conditional.
                responseHandle?.RespondAsTimedOut();
            }
            //Or pass the player's response to it
            else
            {
                // The -1 arguments fill the two values not supplied by this view.
                responseHandle?.RespondWithResponseAndStartTime(
                    response,
                    response.ResponseTimeEpoch,
                    -1,
                    response.StartTimeEpoch,
                    -1
                );
            }
        }

        public override void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            //Note that we'll call the done callback later
            feedbackDoneCallback = done;

            //Ask everyone to show feedback
            TaskEventManager.Instance.TriggerEvent<ITaskTrialFeedbackProperties, Action>("ShowFeedbackWithCallback", properties, DoneFeedback);
        }

        /// <summary>
        /// Clearing before invoking means a re-entrant PresentTrialFeedback from the callback keeps
        /// its new callback.
        /// </summary>
        void DoneFeedback()
        {
            //Store locally since we'll clear feedbackDoneCallback
            Action<ITaskTrialFeedback> callback = feedbackDoneCallback;

            //Clear this in case the callback comes back immediately
            feedbackDoneCallback = null;

            //Notify that feedback is done
            callback?.Invoke(this);
        }
    }
}
