using System;
using GoNoGo;
using PolyRulesGoNoGo.Shared;

namespace GoNoGoGamified
{
    /// <summary>
    /// The GoNoGo response view of the gamified task: it hands each trial run to the game scene
    /// over the event bus (the trial, the progress the termination rules count, and a callback for
    /// the collectible and navigation responses) and reports the first responses the game sends.
    /// </summary>
    public class GoNoGoGamifiedResponseViewAdapter : TaskResponseViewAdapter, IGoNoGoResponseSource
    {
        private GoNoGoCollectibleResponse collectibleResponse;
        private GoNoGoNavResponse navResponse;

        public GoNoGoCollectibleResponse GetCollectibleResponse() => collectibleResponse;

        public GoNoGoNavResponse GetNavResponse() => navResponse;

        protected override bool DoPresent()
        {
            var config = (GoNoGoTaskResponseViewConfig)Config;
            collectibleResponse = null;
            navResponse = null;
            TaskEventManager.Instance.TriggerEvent(TaskEvent.UpdateInfoCustom, (config.CollectibleInfo, config.NavInfo));
            TaskEventManager.Instance.TriggerEvent<Action<(GoNoGoCollectibleResponse, GoNoGoNavResponse)>>(TaskEvent.AddListenerCustom, Responded);
            return base.DoPresent();
        }

        /// <summary>
        /// Shows the feedback in the game and goes on to the next trial run after the feedback
        /// duration (at least a frame later, so the game has delivered its responses first).
        /// </summary>
        public override void PresentTrialFeedback(TaskPattern.ITaskTrialFeedbackProperties properties, Action<TaskPattern.ITaskTrialFeedback> done)
        {
            base.PresentTrialFeedback(properties, null);
            float duration = (float)((GoNoGoTaskResponseViewConfig)Config).TaskConfig.FeedbackDuration;
            RunAfterDelay(UnityEngine.Mathf.Max(duration, 0.001f), () => done?.Invoke(this));
        }

        private void Responded((GoNoGoCollectibleResponse, GoNoGoNavResponse) responses)
        {
            (collectibleResponse, navResponse) = responses;
            ResponseDone();
        }
    }
}
