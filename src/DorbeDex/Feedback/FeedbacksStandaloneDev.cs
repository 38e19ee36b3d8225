/*
 * Drives the session-end feedback pop-up on its own with hard-coded data. Awake builds one session
 * model and two level models. Start, which Unity runs after Awake, fills the session model's
 * feature boxes with level values and shows it through the referenced Feedback activity. Every
 * pop-up reports back to FeedbackDone, which logs the button the player chose. The remaining
 * helpers supply other feature values, score lists of different sizes and a starting-level rule
 * for trying other layouts.
 */
using System;
using System.Collections.Generic;
using DorbeDex.Popz;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// Standalone dev for the session end pop-up
    /// </summary>
    public class FeedbacksStandaloneDev : MonoBehaviour
    {
       
        /// <summary>
        /// Previous and current pairs for the featured boxes; a box flags a change only when
        /// current is strictly greater, so 3 to 6 flags box one while 4 to 4 does not flag box two.
        /// </summary>
        private float previousRewardTotal              = 40f;
        private float currentRewardTotal               = 100f;
        private float previousHighestTraining1Level    = 3f;
        private float currentHighestTraining1Level     = 6f;
        private float previousHighestTraining2Level    = 4f;
        private float currentHighestTraining2Level     = 4f;

        /// <summary>
        /// Built once in Awake and reused by each Show call, so the feature-setting methods change
        /// this same session instance.
        /// </summary>
        private SessionFeedbackModel sessionModel;
        private LevelFeedbackModel spanLevelModel;
        private LevelFeedbackModel nbackLevelModel;

        /// <summary>
        /// Must be assigned in the Inspector; every Show method calls into it.
        /// </summary>
        public Feedback feedBackActivity;
        
        private void Awake()
        {
            CreateTestModels();
        }

        /// <summary>
        /// Runs after Awake, so the models exist before the session pop-up is shown.
        /// </summary>
        private void Start()
        {
            ShowSession();
        }

        private void ShowLevelSpan()
        {
            feedBackActivity.ShowLevelFeedback( spanLevelModel, FeedbackDone );
        }

        private void ShowLevelNBack()
        {
            feedBackActivity.ShowLevelFeedback( nbackLevelModel, FeedbackDone );
        }

        /// <summary>
        /// Feature fields are set just before showing, so the session model is complete when the
        /// pop-up reads it.
        /// </summary>
        private void ShowSession()
        {
            SetFeatureTypeToLevels();
            feedBackActivity.ShowSessionFeedback( sessionModel, FeedbackDone );
        }

        private void CreateTestModels()
        {
            // The two level models cover contrasting cases: a part-used Span level that is not a
            // high score, and an NBack level whose elapsed time equals its duration and that is a
            // high score.
            spanLevelModel = new LevelFeedbackModel
            {
                assessmentFeedbackModel = new AssessmentFeedbackModel
                {
                    decorationVariant       = AssessmentFeedbackModel.DecorationVariant.Span,
                    assessmentName          = "Span",
                    itemsCollected          = 15,
                    memoryScore             = 7,
                    difficulty              = 1,
                    isHighScore             = false,
                    sessionElementDuration  = 300, // 5 minutes
                    sessionElementElapsedTime = 75, // 1 minutes, 15 sec 
                }
            };

            nbackLevelModel = new LevelFeedbackModel
            {
                assessmentFeedbackModel = new AssessmentFeedbackModel
                {
                    decorationVariant       = AssessmentFeedbackModel.DecorationVariant.NBack,
                    assessmentName          = "NBack",
                    itemsCollected          = 3685,
                    memoryScore             = 12,
                    difficulty              = 3,
                    isHighScore             = true,
                    sessionElementDuration  = 100, // 100 seconds
                    sessionElementElapsedTime = 100, // 100 seconds, all the time
                }
            };
            
            // The session model shows session 9 of 12, with both trainings sharing the same
            // eight-entry score history.
            sessionModel = new SessionFeedbackModel
            {
                training1               = new AssessmentFeedbackModel
                {
                    decorationVariant       = AssessmentFeedbackModel.DecorationVariant.Span,
                    assessmentName          = "Span",
                    itemsCollected          = 83,
                    memoryScore             = 12,
                    memoryScores            = SomeMemoryScores(),
                    
                },
                training2               = new AssessmentFeedbackModel
                {
                    decorationVariant       = AssessmentFeedbackModel.DecorationVariant.NBack,
                    assessmentName          = "NBack",
                    itemsCollected          = 15,
                    memoryScore             = 3,
                    memoryScores            = SomeMemoryScores(),
                    
                },
                
                currentSessionNumber    = 9,
                maxSessionNumber        = 12
            };
        }

        private void SetFeatureTypeToDollars()
        {
            // Only box one is set here; with 40 before and 100 now, the change flag comes out
            // true.
            sessionModel.box1FeatureType                            = SessionFeedbackModel.FeatureType.Dollars;
            sessionModel.featuredValuePrev1                         = previousRewardTotal;
            sessionModel.featuredValueCurr1                         = currentRewardTotal;
            sessionModel.featuredTitle1                             = "Completion Pay";
            sessionModel.feature1Changed                            = currentRewardTotal > previousRewardTotal;
        }
        
        private void SetFeatureTypeToLevels()
        {
            
            sessionModel.box1FeatureType                            = SessionFeedbackModel.FeatureType.Levels;
            sessionModel.featuredValuePrev1                         = previousHighestTraining1Level;
            sessionModel.featuredValueCurr1                         = currentHighestTraining1Level;
            sessionModel.featuredTitle1                             = "NBack Highest Level";
            sessionModel.feature1Changed                            = currentHighestTraining1Level > previousHighestTraining1Level;
            
            sessionModel.box2FeatureType                            = SessionFeedbackModel.FeatureType.Levels;
            sessionModel.featuredValuePrev2                         = previousHighestTraining2Level;
            sessionModel.featuredValueCurr2                         = currentHighestTraining2Level;
            sessionModel.featuredTitle2                             = "Span Highest Level";
            sessionModel.feature2Changed                            = currentHighestTraining2Level > previousHighestTraining2Level;
        }

        /// <summary>
        /// Score list builders for layout cases: a single entry, eight rising entries, an empty
        /// list, null, and 200 entries.
        /// </summary>
        private List<FeedbackMemoryScore> OneMemoryScore()
        {
            return new List<FeedbackMemoryScore>()
            {
                new FeedbackMemoryScore( 0 ) { score = 3 }
            };
        }
        
        private List<FeedbackMemoryScore> SomeMemoryScores()
        {
            return new List<FeedbackMemoryScore>()
            {
                new FeedbackMemoryScore( 0 ) { score = 3 },
                new FeedbackMemoryScore( 0 ) { score = 4},
                new FeedbackMemoryScore( 0 ) { score = 4},
                new FeedbackMemoryScore( 0 ) { score = 6},
                new FeedbackMemoryScore( 0 ) { score = 7},
                new FeedbackMemoryScore( 0 ) { score = 7},
                new FeedbackMemoryScore( 0 ) { score = 8 },
                new FeedbackMemoryScore( 0 ) { score = 9 }
            };
        }
        
        private List<FeedbackMemoryScore> NoMemoryScores()
        {
            return new List<FeedbackMemoryScore>()
            {
            };
        }
        
        private List<FeedbackMemoryScore> NullMemoryScores()
        {
            return null;
        }
        
        private List<FeedbackMemoryScore> BunchOfMemoryScores()
        {
            var scores = new List<FeedbackMemoryScore>();
            for( int i = 0; i < 200; i++)
            {
                // Each score is a random float from Unity's Random.Range between 0 and 20, so the
                // list differs on every run.
                scores.Add( new FeedbackMemoryScore(0) { score = UnityEngine.Random.Range( 0f, 20f ) } );
            }

            return scores;
        }

        private int GetStartingLevel( RecollectDataManager.Assessment gameMode )
        {
            // The three NBack variants share one case and start at level 1 only when the
            // SessionsAtOne setting is above zero; every other assessment, and those variants when
            // the setting is 0 or less, start at level 2.
            switch( gameMode )
            {
            case RecollectDataManager.Assessment.NBACK:
            case RecollectDataManager.Assessment.LAMEBACK:
            case RecollectDataManager.Assessment.NBACK_SKINNED:
                if( BGC.Settings.BaseSettingsMenu.GetSettingInt( "SessionsAtOne" ) > 0 )
                    return 1;
                break;
            }

            return 2;
        }

        private void FeedbackDone( ActivityUx.IActivityResult result )
        {
            // The result is cast with as, and the selected button is read straight from it for the
            // log line.
            FeedbackResult castedResult = result as FeedbackResult;

            Debug.Log( $"[FeedbacksStandaloneDev] FeedbackDone - {castedResult.selectedButton}\n" );
        }
    }
}
