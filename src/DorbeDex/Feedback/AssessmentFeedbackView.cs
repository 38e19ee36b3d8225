using System;
using System.Collections.Generic;
using ActivityUx;
using JetBrains.Annotations;

namespace DorbeDex.Feedback
{
    /* This class displays top level feedback about a single assessment.
     *
     * The game object is broken up into a few distinct sections - the section container, the items collected and
     * the average memory score, plus an optional graph of memory scores.
     *
     * The decoration variant of the assessment is passed on to the items collected view.
     */

    public class AssessmentFeedbackView : ActivityPresentation
    {
        /// <summary>
        /// Reads the presentation properties passed to Setup as an AssessmentFeedbackModel.
        /// </summary>
        AssessmentFeedbackModel _properties => PresentationProperties<AssessmentFeedbackModel>();
        AssessmentFeedbackViewElements _elements => Elements<AssessmentFeedbackViewElements>();
        
        /// <summary>
        /// The section and the graph receive the same properties object, while the two stat views
        /// get new properties built from it.
        /// </summary>
        public override void Setup([CanBeNull] IActivityPresentationProperties presentationProperties)
        {
            base.Setup(presentationProperties);

            // First set up the section
            _elements.sectionView.Setup(presentationProperties);

            // Set the Items data
            _elements.itemsCollectedView.Setup(new StatItemViewProperties
            {
                statValue = _properties.itemsCollected.ToString(),
                statTitle = "Items",
                variantIndex = (int) _properties.decorationVariant // use similar index as others
            });

            // Set the memory score data
            _elements.memoryScoreView.Setup(new StatItemViewProperties
            {
                isHighscore = _properties.isHighScore,
                statValue = (Math.Round(_properties.memoryScore, 1)).ToString(), // use math round
                statTitle = "Average Score",
                variantIndex = _properties.difficulty 
            });

            // Pass the setup on to the graph - but note the graph can be null
            _elements.graphView?.Setup(presentationProperties); 
        }

        /// <summary>
        /// TransInDone is called right after starting the child transitions; it does not wait for
        /// them to finish.
        /// </summary>
        protected override void DoTransIn([CanBeNull] ITransitionProperties properties)
        {
            // Start by setting up and running the section view
            _elements.sectionView.TransIn(properties);
            
            // Now run the stat views
            _elements.itemsCollectedView.TransIn(properties);
            // The memory score is shown rounded to one decimal, so 3.46 appears as "3.5". Its
            // variant index is the difficulty.
            _elements.memoryScoreView.TransIn(properties);

            // Transition in the graph view, but be aware it might not exist
            _elements.graphView?.TransIn(properties);
            
            // This signals completion at once, even if child animations are still running.
            TransInDone();
        }

        protected override void DoTransOut([CanBeNull] ITransitionProperties properties)
        {
            // First set up and transition out the section
            _elements.sectionView.TransOut(properties);
            
            // Next the stats views
            _elements.itemsCollectedView.TransOut(properties);
            _elements.memoryScoreView.TransOut(properties);
            
            // Then the graph view
            _elements.graphView?.TransOut(properties);
            
            // As with TransIn, completion is reported without waiting for the children.
            TransOutDone();
        }
    }

    /// <summary>
    /// Used both as activity properties and as presentation properties for the section and graph
    /// views.
    /// </summary>
    public class AssessmentFeedbackModel : IActivityProperties, IActivityPresentationProperties
    {
        /// <summary>
        /// The items view uses the integer value of this enum as its variant index, so reordering
        /// it changes the artwork shown.
        /// </summary>
        public enum DecorationVariant
        {
            NBack,
            Span,
            LameBack,
            LameSpan
        }

        public DecorationVariant decorationVariant;
        /// <summary>
        /// Ex: NBack
        /// </summary>
        public string assessmentName;
        /// <summary>
        /// Total number of items collected
        /// </summary>
        public int itemsCollected;
        /// <summary>
        /// The current memory score this session.
        /// </summary>
        public float memoryScore;
        /// <summary>
        /// The difficulty of the session.
        /// </summary>
        public int difficulty;
        /// <summary>
        /// Whether this session marks your HIGHEST memory score ever, across all sessions.
        /// </summary>
        public bool isHighScore;
        /// <summary>
        /// A list of all memory scores for training - used to display a chart
        /// </summary>
        public List<FeedbackMemoryScore> memoryScores;
        
        /// <summary>
        /// The session element duration and how much of it has elapsed.
        /// </summary>
        public float sessionElementDuration { get; set; }
        /// <summary>
        /// Only EndTrainingRunFeedback fills these two fields; the session models leave them at 0.
        /// </summary>
        public float sessionElementElapsedTime { get; set; }
    }
}
