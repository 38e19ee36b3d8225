using ActivityUx;
using UnityEngine;

namespace DorbeDex.Feedback
{
    /*
     * This class manages the reference assignments from the AssessmentFeedbackView prefab to contious scripts.
     * While this logic could have been handled in AssessmentFeedbackView, it makes anything that inherits from it
     * much more convoluted.
     */
    public class AssessmentFeedbackViewElements : ActivityPresentationElements
    {
        /// <summary>
        /// Gets the same properties as the parent view.
        /// </summary>
        public FeedbackSectionView sectionView;    // The "Container" object
        public StatItemView itemsCollectedView;    // The "Items" session object
        public StatItemFloatView memoryScoreView;  // The "Average Score" session object
        /// <summary>
        /// Optional: the view checks for null before using it.
        /// </summary>
        public StatGraphView graphView;            // The Goal Memory graph
    }
}
