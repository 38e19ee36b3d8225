/*
 * Inspector references for the level feedback screen: three buttons, whose active state also
 * drives the automatic choice in LevelFeedbackView, and two subviews.
 */
using ActivityUx;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    public class LevelFeedbackViewElements : ActivityPresentationElements
    {
        public Button btnMenu;
        public Button btnRetry;
        public Button btnNext;
        
        public AssessmentFeedbackView assessmentView;
        public FeedbackProgressView progressView;
    }
}
