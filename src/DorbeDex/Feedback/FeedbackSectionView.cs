/*
 * Shows the shared section container. When it transitions in, it writes the assessment name from
 * AssessmentFeedbackModel into its label, so it must be set up with that model type.
 */
using ActivityUx;
using JetBrains.Annotations;

namespace DorbeDex.Feedback
{
    /* Manages the "Container" object that is displayed in many other subviews.
     */
    public class FeedbackSectionView : ActivityPresentation
    {
        AssessmentFeedbackModel _properties => PresentationProperties<AssessmentFeedbackModel>();
        FeedbackSectionViewElements _elements => Elements<FeedbackSectionViewElements>();

        public void SetSectionName(string sectionName) => _elements.label.text = sectionName;

        /// <summary>
        /// Hides or shows the whole label container, not just the text.
        /// </summary>
        public void ShowSectionName(bool isShow) => _elements.labelContainer.gameObject.SetActive(isShow);
        protected override void DoTransIn([CanBeNull] ITransitionProperties properties)
        {
            SetSectionName(_properties.assessmentName);
            TransInDone();
        }
    }
}
