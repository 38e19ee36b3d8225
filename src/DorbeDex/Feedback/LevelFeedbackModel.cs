/*
 * Properties for the level feedback screen, carrying one assessment model for its subviews.
 */
using ActivityUx;

namespace DorbeDex.Feedback
{
    public class LevelFeedbackModel : IActivityProperties, IActivityPresentationProperties
    {
        public AssessmentFeedbackModel assessmentFeedbackModel;
    }
}
