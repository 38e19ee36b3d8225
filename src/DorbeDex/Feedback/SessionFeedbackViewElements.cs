/*
 * Inspector references for the session feedback screen: four buttons, the resizable container, two
 * assessment views, a progress view and two featured stat views.
 */
using ActivityUx;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback {
    
    public class SessionFeedbackViewElements : ActivityPresentationElements
    {
        public Button btnRetry;
        public Button btnMenu;
        public Button btnNext;
        public Button btnOK;

        public RectTransform container;
        public AssessmentFeedbackView assessmentView1;
        public AssessmentFeedbackView assessmentView2;
        public FeedbackProgressView progressView;
        public FeaturedStatView featuredStatView1;
        public FeaturedStatView featuredStatView2;
        /// <summary>
        /// heightForOne and bottomRowTranslationForOne shape the layout when fewer than two
        /// assessment rows are shown.
        /// </summary>
        public float heightForOne;
        public float heightForTwo;
        public float bottomRowTranslationForOne;
        public GameObject bottomItems;
    }
}
