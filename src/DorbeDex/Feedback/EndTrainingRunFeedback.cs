using ActivityUx;
using UnityEngine;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// Handles feedback for Training Run elements.
    /// </summary>
    public class EndTrainingRunFeedback : MonoBehaviour
    {
        /// <summary>
        /// Stays null until FillModel is called, which must happen before ShowFeedback.
        /// </summary>
        protected LevelFeedbackModel levelModel;

        public Feedback feedbackActivity;

        /// <summary>
        /// Subclasses replace this through SetTrainingName. The value is copied into the model only
        /// when FillModel runs.
        /// </summary>
        protected string trainingName = "Example";

        /// <summary>
        /// The name is set in Awake so it is ready before any FillModel call.
        /// </summary>
        private void Awake()
        {
            SetTrainingName();
        }

        /// <summary>
        /// Subclasses override this to give their own display name.
        /// </summary>
        protected virtual void SetTrainingName()
        {
            trainingName = "Example";
        }
        

        /// <summary>
        /// Call to get the activity + show the level feedback.
        /// </summary>
        public void ShowFeedback()
        {
            /// Gets feedback activity + invokes.
            /// Passes model object to it.
            feedbackActivity.ShowLevelFeedback(levelModel, FeedbackDone);
        }

        /// <summary>
        /// Training Run is expected to handle filling model.
        /// </summary>
        public void FillModel(int itemsCollected, float memoryScore, int difficulty, bool isHighScore, AssessmentFeedbackModel.DecorationVariant decorationVariant,
            float sessionElementDuration, float sessionElementElapsedTime)
        {
            // A new model is built on every call, so nothing from an earlier run carries over.
            levelModel = new LevelFeedbackModel
            {
                assessmentFeedbackModel = new AssessmentFeedbackModel
                {
                    decorationVariant = decorationVariant,
                    assessmentName = trainingName,
                    itemsCollected = itemsCollected,
                    memoryScore = memoryScore,
                    difficulty = difficulty,
                    isHighScore = isHighScore,
                    sessionElementDuration = sessionElementDuration,
                    sessionElementElapsedTime = sessionElementElapsedTime
                }
            };
        }

        /// <summary>
        /// Callback for feedback controller.
        /// </summary>
        protected void FeedbackDone(IActivityResult result)
        {
            // The as-cast gives null when the result is not a FeedbackResult.
            FeedbackResult feedbackResult = result as FeedbackResult;
            Debug.Log(string.Format("[FeedbacksStandaloneDev] FeedbackDone - {0}\n", feedbackResult.selectedButton));
        }
    }
}
