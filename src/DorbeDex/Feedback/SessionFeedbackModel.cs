/*
 * Properties for the session feedback screen: up to two assessment models, two featured stat boxes
 * and session counters.
 */
using ActivityUx;


namespace DorbeDex.Feedback
{
    public class SessionFeedbackModel : IActivityProperties, IActivityPresentationProperties {
        /// <summary>
        /// Picks the coin or star burst in FeaturedStatCountPopEffect; None falls back to coins
        /// with a log.
        /// </summary>
        public enum FeatureType
        {
            None,
            Dollars,
            Levels
        }
        
        /// <summary>
        /// Either may be null; SessionFeedbackView lists training2 first and shows a second row
        /// only when both are set.
        /// </summary>
        public AssessmentFeedbackModel training1;
        public AssessmentFeedbackModel training2;

        public float featuredValuePrev1;
        public float featuredValueCurr1;
        public string featuredTitle1;
        public bool feature1Changed;
        public FeatureType box1FeatureType;
        
        public float featuredValuePrev2;
        public float featuredValueCurr2;
        public string featuredTitle2;
        public bool feature2Changed;
        public FeatureType box2FeatureType;
        /// <summary>
        /// Shown as currentSessionNumber of maxSessionNumber, with their ratio as the progress
        /// fraction.
        /// </summary>
        public int currentSessionNumber;
        public int maxSessionNumber;
    }
}
