/*
 * Outer feedback activity that picks a child screen from the model type and relays its result.
 * Init maps each model type name to a child activity id. StartActivity looks up that child,
 * subscribes to its onFinished and begins it in the group. When the child finishes, the result is
 * tagged with this activity, passed to the stored callback, and the child is ended.
 */
using System;
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;

namespace DorbeDex.Feedback {
    public class Feedback : Activity {
        
        private Action<FeedbackResult> _feedbackDone;
        private FeedbackMapper _activityMapper;

        public void ShowLevelFeedback(LevelFeedbackModel model, Action<IActivityResult> feedbackDone) {
            Begin(model, null, feedbackDone);
        }

        public void ShowSessionFeedback(SessionFeedbackModel model, Action<IActivityResult> feedbackDone) {
            Begin(model, null, feedbackDone);
        }

        private void ShowFeedback() {
            var activity = _activityMapper.ActivityForModel(activityProperties);
            // With no matching child nothing starts and no callback is raised.
            if (activity == null)
                return;
            
            _feedbackDone = _activityDone;
            activity.onFinished += FeedbackDone;

            activityGroup.BeginActivity(activity, activityProperties);
        }

        private void FeedbackDone(Activity activity) {
            activity.onFinished -= FeedbackDone;
            var feedbackResult = activity._activityResult as FeedbackResult;
            // The caller sees this outer activity rather than the child.
            feedbackResult.activity = this;
            _feedbackDone?.Invoke(feedbackResult);
            activity.End();
        }

        public override void Init([CanBeNull] IActivityProperties properties) {
            base.Init(properties);
            _activityMapper = new FeedbackMapper(activityGroup);
            _activityMapper.MapModelTypeNameToActivityId(typeof(SessionFeedbackModel).Name, "session");
            _activityMapper.MapModelTypeNameToActivityId(typeof(LevelFeedbackModel).Name, "level");
        }

        protected override void StartActivity() {
            ShowFeedback();
        }
    }
}
